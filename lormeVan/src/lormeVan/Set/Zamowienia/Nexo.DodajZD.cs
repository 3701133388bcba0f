/*
 * Turns the order items gathered into an MM aggregator into supplier-order (ZD) documents for
 * substitute articles, through the InsERT.Moria API. A first pass walks each main warehouse and
 * its items. Where free stock (available minus reserved) falls short and the article has no
 * positions on documents of the chosen category, it picks the same-group substitute with the most
 * available stock and records a LiniaMM for it. A second pass groups those lines, creates and
 * saves one document per non-empty group for the counterparty named in the options, and writes the
 * document number and Id back onto the lines. ErrMsg carries error text out, and a run with
 * nothing to substitute returns success with no lines.
 */
using bralaVik;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using Dokument = emo.SharedCode.webAPI.Order.Dokumenty.Dokument;
using bralaVik.Helpers.New;
using InsERT.Moria.Asortymenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Sfera;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        #region Zamowienia dla dostawcow



        //---------------- DOKUMENT ZAMOWIENIE DO DOSTAWCY i ZAMIENNIKOW --------------

        public ResultMM DodajZD(List<Dokument> zam, Opcje.MM Ustawienia)
        {
            // ErrMsg is cleared first because the steps below add to it with +=, and text from an
            // earlier call would otherwise carry over.
            ErrMsg = String.Empty;
            ResultMM result = new ResultMM() { Linias = new List<LiniaMM>(), Result = false };
            IAsortymenty artykul = null;
            Asortyment item = null;
            Asortyment zrodlowy = null;
            MM Magazyny = null;

            try
            {
                // One article service serves every symbol lookup below; each lookup scans
                // Wszystkie() with FirstOrDefault, so only the first article with a given symbol
                // is ever used.
                artykul = ((Uchwyt)Conn).PodajObiektTypu<IAsortymenty>();

                item = null;
                zrodlowy = null;
                Magazyny = new MM();
                Magazyny.OneToOne = Ustawienia.OneToOne;
                // Magazyny goes into ZebranieDanych with the orders and options; both passes below
                // read only what Magazyny holds after this call, through PobierzMagazynyGlowne,
                // Pobierz and PobierzMagazyny.
                ZebranieDanych(zam, Ustawienia, Magazyny);

                result.Linias = new List<LiniaMM>();

                //Zamowienia dla dostawcow
                string Log = String.Empty;



                // The same category serves two roles: it decides which existing positions block a
                // substitution, and it becomes the category of every document created below.
                var katZD = GetKategoria("Produkcja doraźna", 0, true);
                
                //zamowienia do dostawcow, definiowanie z jakiego magazynu sie pobiera towar
                foreach (var magazynGlownyS in Magazyny.PobierzMagazynyGlowne())
                {
                    int magazynGlowny = 0;
                    // A key that does not parse leaves magazynGlowny at 0, so the lookups then
                    // search for a warehouse with Id 0.
                    int.TryParse(magazynGlownyS, out magazynGlowny);
                    // The warehouse name goes into the log text and into mmMagazyn; if no
                    // warehouse has this Id, reading Nazwa throws, and the outer catch turns that
                    // into a failed result.
                    var magPoczatkowy = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().FirstOrDefault(m => m.Id == magazynGlowny);
                    //zamowienia do dostawcow, definiowalnie fragmentow zamowienia z jakiego magazynu sie pobiera towar
                    List<mmItem> towaryDomagazynuGlownagoLista = Magazyny.Pobierz().Where(a => a.Magazyn == magazynGlownyS).ToList();
                    foreach (var itmMM in towaryDomagazynuGlownagoLista)
                    {
                       
                        // If no article has this symbol, item is null and the next line throws,
                        // which also ends the whole call through the outer catch.
                        item = artykul
                            .Dane
                            .Wszystkie().FirstOrDefault(a => a.Symbol == itmMM.symbol);

                        var stanyMagazynoweTowaruZamowonego = item.StanyMagazynowe.Where(a=>a.Magazyn.Id == magazynGlowny).ToList();
                        
                        var odpOk = false;
                        var iloscDoZrekompensowania = itmMM.ilosc;
                        var stan = stanyMagazynoweTowaruZamowonego.FirstOrDefault();

                        Log += $"Dodawanie pozycji do ZD. Symbol: {itmMM.symbol}, Ilosc: {itmMM.ilosc}, Magazyn: {magPoczatkowy.Nazwa}.{Environment.NewLine}";
                            
                            //sprawdzanie zamiennikow i realnej ilosci produktu init
                        decimal iloscDostepnaRalnie = 0;
                        // With no stock row for this warehouse, free stock stays 0, so any
                        // positive ordered quantity starts the substitute search.
                        if(stan != null)
                        {
                            iloscDostepnaRalnie = stan.IloscDostepna - stan.IloscZarezerwowanaIlosciowo ;
                        }
                        // Example: available 10, reserved 4, ordered 8 gives 6 < 8, so a
                        // substitute is sought; with 9 reserved it would be 1.
                        if (iloscDostepnaRalnie < itmMM.ilosc)
                        {
                            //sprawdzanie zamiennikow
                            var itemZamienniki = artykul.Dane.Wszystkie()
                                .Where(a => a.GrupaZamiennikow == item.GrupaZamiennikow
                                    && a.Id != item.Id
                                    ).SelectMany(a => a.StanyMagazynowe.Where(b => b.Magazyn.Id == magazynGlowny)
                                    ).Where(a => a.IloscDostepna > 0 && a.Magazyn.Id == magazynGlowny).OrderByDescending(a => a.IloscDostepna).ToList();

                         
                            // The query above keeps stock rows in this warehouse of other articles
                            // sharing item's GrupaZamiennikow, with IloscDostepna above zero,
                            // largest first. It does not subtract reservations or compare against
                            // the quantity needed.
                            if (itemZamienniki.Count != 0)
                            {
                                // Only whether this list is empty matters, plus the signatures
                                // written to the log; positions of the original article on
                                // documents of this category block the substitution.
                                var pozycjeZD = item.PozycjeDokumentu
                                    .Where(a => a.Dokument.KategoriaDokumentu == katZD)
                                    .OrderByDescending(a => a.Dokument.TerminRealizacji).ToList();

                                // The first row is the substitute with the greatest available
                                // quantity because of the descending sort.
                                var StanMagazynowyZamiennika = itemZamienniki.FirstOrDefault();
                                if (StanMagazynowyZamiennika != null)
                                {
                                    zrodlowy = StanMagazynowyZamiennika.Asortyment;
                                   
                                    if (pozycjeZD.Count == 0 && zrodlowy != null)
                                    {
                                        Log += $"Znaleziono zamiennik: {zrodlowy.Nazwa} [{zrodlowy.Symbol}].{Environment.NewLine}";
                                        // The item's symbol is overwritten with the substitute's,
                                        // so the mmItem object obtained from Pobierz now names the
                                        // substitute.
                                        itmMM.symbol = zrodlowy.Symbol;
                                        odpOk = true;
                                    }
                                    else
                                    {
                                        Log += $"Znaleziono zamówienia do dostawcy: {String.Join(",", pozycjeZD.Select(a => a.Dokument.NumerWewnetrzny.PelnaSygnatura))}.{Environment.NewLine}";
                                    }
                                    
                                }

                            }

                        }

                        // Items that found no substitute, or were blocked by existing positions,
                        // add nothing to the result and are only logged.
                        if (odpOk)
                        {
                            Log += $"Dodano produkt do zamówienia do dostawcy: {item.Symbol}. Zamiennik: {zrodlowy.Symbol}.{Environment.NewLine}";
                            LiniaMM lmm;
                            int Id = zrodlowy.Id;
                            // Id, SKU and VAT come from the substitute but the unit price comes
                            // from the original article; the saved document later takes its price
                            // from its own position instead.
                            Decimal CenaNetto = item.CenaEwidencyjna;
                            Decimal Vat = zrodlowy.StawkaVatKupno.Stawka;
                            lmm = new LiniaMM()
                            {
                                Magazyn = magazynGlowny,
                                Towar = Id,
                                SKU = zrodlowy.Symbol,
                                Cena = CenaNetto,
                                Ilosc = itmMM.ilosc,
                                VATStawka = Vat,
                                VATSymbol = zrodlowy.StawkaVatKupno.Symbol,
                                Numer = Ustawienia.OneToOne ? itmMM.NumerZam : "0",
                                MagazynGlowny = magazynGlowny,
                                OrderId = itmMM.OrderId,
                                OrderNumer = itmMM.NumerZam
                            };
                            // Ilosc first gets the ordered quantity and is then replaced by
                            // pozostalo, while the mmMagazyn amounts below still use the ordered
                            // quantity.
                            lmm.Ilosc = itmMM.pozostalo;
                            // Example: price 10, quantity 3, VAT 23 gives netto 30 and brutto 30 ×
                            // 1.23 = 36.9; decimal division keeps 23/100 exact at 0.23.
                            mmMagazyn mag = new mmMagazyn()
                            {
                                netto = CenaNetto * itmMM.ilosc,
                                brutto = (CenaNetto * itmMM.ilosc) * (1 + Vat / 100),
                                mag_Id = magazynGlowny,
                                mag_Nazwa = magPoczatkowy.Nazwa
                            };
                            // pozostalo is zeroed only after its value has been copied into the
                            // line.
                            itmMM.pozostalo = 0;
                            result.Linias.Add(lmm);
                            Magazyny.DodajMagazyn(mag, itmMM.NumerZam, itmMM.OrderId, itmMM.Guid);
                        }

                        // Log is not cleared between items, so each entry written here repeats
                        // everything logged earlier in this pass.
                        if (Ustawienia.ErrorLogCmd)
                        {
                            Ustawienia.evLog.WriteEntry(Log, EventType.Message);
                        }
                    }
                }

                //Liczba linii zamowienia: dokument ZD
                if (result.Linias.Count > 0)
                {
                    Log = String.Empty;
                    // Success is set before any document is made; a failure in any group turns it
                    // false and no later success turns it back.
                    result.Result = true;
                    Konfiguracja k;

                    foreach (var magazynGlownyS in Magazyny.PobierzMagazynyGlowne())
                    {
                        int magazynGlowny = 0;
                        int.TryParse(magazynGlownyS, out magazynGlowny);

                        // This warehouse becomes the Magazyn of each document created for it.
                        var magGl = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().FirstOrDefault(m => m.Id == magazynGlowny);

                        //Dzialenie fragmentow zamowienia
                        var magazynyMieniaryZamowionegoTowaruLista = Magazyny.PobierzMagazyny(-1);
                        foreach (var magazyn in magazynyMieniaryZamowionegoTowaruLista)
                        {
                            // Every line was built with Magazyn equal to MagazynGlowny, so a group
                            // has lines only when magazyn.mag_Id equals the current main
                            // warehouse.
                            var itemsMagazynyMieniaryZamowionegoTowaru = result.Linias.Where(a => a.MagazynGlowny == magazynGlowny && a.Magazyn == magazyn.mag_Id).ToList();

                            if (itemsMagazynyMieniaryZamowionegoTowaru.Count > 0)
                            {
                                try
                                {
                                    k = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.ZamowienieDoDostawcy;
                                    // A fresh document is created from the default supplier-order
                                    // configuration for each non-empty group and disposed when the
                                    // using block ends.
                                    using (IZamowienieDoDostawcy dok = ((Uchwyt)Conn).PodajObiektTypu<IZamowieniaDoDostawcow>().Utworz(k))
                                    {
                                        // The counterparty is looked up by full signature for each
                                        // document.
                                        Podmiot podmiot = ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>().Dane.Wszystkie().FirstOrDefault(p => p.Sygnatura.PelnaSygnatura == Ustawienia.SymbolKontrahenta);
                                        if (podmiot == null)
                                        {
                                            ErrMsg = "Nie znaleziono kontrahenta o symbolu: " + Ustawienia.SymbolKontrahenta;
                                            // A missing counterparty ends the whole call with an
                                            // empty failed result; the finally block still runs,
                                            // and nothing here removes documents saved for earlier
                                            // groups, whose lines then no longer appear in the
                                            // result.
                                            return new ResultMM() { Linias = new List<LiniaMM>(), Result = false };
                                        }

                                        dok.Dane.KategoriaDokumentu = katZD;
                                        dok.Dane.Podmiot = podmiot;
                                        dok.Dane.DataWprowadzenia = DateTime.Now;
                                        // The due date is set to the moment of creation, the same
                                        // as the entry date.
                                        dok.Dane.TerminRealizacji = DateTime.Now;
                                        dok.Dane.Magazyn = magGl;
                                        dok.Dane.Uwagi = "s2s. Tworzenie ZD dla zamienników.";
                                        if (Ustawienia.OneToOne)
                                        {
                                            // The order number is appended straight after the
                                            // fixed text, with no separator.
                                            dok.Dane.Uwagi += "Numer:" + magazyn.NumerZam;
                                        }

                                        foreach (var itemsMagazynyMieniaryZamowionegoTowaruObjecty in itemsMagazynyMieniaryZamowionegoTowaru)
                                        {
                                            // The article is found again by SKU, which holds the
                                            // substitute's symbol, and added with the line's
                                            // quantity in its sales unit.
                                            item = artykul.Dane.Wszystkie()
                                                .FirstOrDefault(t => t.Symbol == itemsMagazynyMieniaryZamowionegoTowaruObjecty.SKU);
                                            var pd = dok.Pozycje.Dodaj(item, itemsMagazynyMieniaryZamowionegoTowaruObjecty.Ilosc, item.JednostkaSprzedazy);
                                            // The net price before discount is taken from the
                                            // position's own CenaEwidencyjna, so LiniaMM.Cena
                                            // never reaches the document.
                                            pd.Cena.NettoPrzedRabatem = pd.CenaEwidencyjna;
                                        }

                                        // A failed save does not stop the loop. ErrMsg collects
                                        // the system's messages, and Result is set to false.
                                        if (!dok.Zapisz())
                                        {
                                            result.Result = false;
                                            ErrMsg += "Błąd podczas tworzenia ZD w Subiekt Nexo.";

                                            // Each reported error is appended to ErrMsg with no
                                            // separator; the symbol part is included only when one
                                            // is given.
                                            foreach (var err in Rozszerzenia.PodajBledy((Uchwyt)Conn, dok))
                                            {
                                                if (!string.IsNullOrEmpty(err.Symbol))
                                                {
                                                    ErrMsg += $"Symbol: {err.Symbol}, Ważność: {err.Waznosc.ToString()}, Informacja: {err.Tresc}";
                                                }
                                                else
                                                {
                                                    ErrMsg += $"Ważność: {err.Waznosc.ToString()}, Informacja: {err.Tresc}";
                                                }
                                            }

                                            if (ErrMsg == string.Empty)
                                            {
                                                ErrMsg = "API Nexo nie pozwoliło zapisać dokumentu jednak nie podało komunikatu o błędzie.";
                                            }
                                            
                                        }
                                        else
                                        {
                                            // Successful groups mark their lines and store the
                                            // document's full signature and Id on them, which is
                                            // how the caller can link lines to documents.
                                            foreach (var linia in itemsMagazynyMieniaryZamowionegoTowaru)
                                            {
                                                linia.IsMM = true;
                                                linia.NumerSubiekt = dok.Dane.NumerWewnetrzny.PelnaSygnatura;
                                                linia.IdSubiekt = dok.Dane.Id;
                                            }

                                            Log = $"Utworzono ZD dla zamienników: {dok.Dane.NumerWewnetrzny.PelnaSygnatura}. Zamówienie :{magazyn.NumerZam}.{Environment.NewLine}";
                                        }
                                        
                                    }
                                }
                                catch(Exception eA)
                                {
                                    // An exception for one document is written to Log and
                                    // ErrMsg, and sets Result to false. The remaining groups are
                                    // still processed.
                                    Log = $"Błąd podczas tworzenia ZD dla zamienników. Opis: {eA.Message}. Zamówienie :{magazyn.NumerZam}.{Environment.NewLine}";
                                    ErrMsg += Log;
                                    result.Result = false;
                                }

                            }
                            
                        }

                    }
                }
                else
                {
                    // brak linii
                    result = new ResultMM() { Linias = new List<LiniaMM>(), Result = true };
                }

            }
            catch (Exception eB)
            {
                // Any exception that escapes the per-document handling drops all collected lines,
                // including those of documents already saved, and ErrMsg is replaced rather than
                // extended.
                result = new ResultMM() { Linias = new List<LiniaMM>(), Result = false };
                ErrMsg = "Błąd przy dodawaniu ZD. Opis: " + eB.Message;
                return result;
            }
            finally
            {
                // These references are cleared on every exit, including the early return for a
                // missing counterparty and the return in the catch.
                artykul = null;
                item = null;
                Magazyny = null;
            }

            return result;
        }


        #endregion
    }
}
