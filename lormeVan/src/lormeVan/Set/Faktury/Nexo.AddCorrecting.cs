/*
 * Builds and saves a correcting document for an existing sales document. It first looks up a
 * warehouse by the Id in the Invoice (`doc.Magazyn`) and then the source document by
 * `doc.IdFAZal`. It adds correction positions matched by SKU and sets a document status from
 * `SkutekMagazynowy`. It then adds a default immediate payment, saves, and writes any custom field
 * values. The outcome, including every failure and every caught exception, comes back as a
 * `Message` rather than as a thrown error.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using InsERT.Moria.PolaWlasne2;
using InsERT.Moria.Sfera;
using InsERT.Mox.Validation;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.ModelDanych;
using static lormeVan.Set.Zamowienia.Rozszerzenia;

namespace lormeVan.Set.Faktury
{
    partial class Nexo : IFaktura
    {
        /// <summary>
        /// Dodanie dokumentu korygującego.
        /// </summary>
        /// <param name="doc">Obiekt przechowujący informacje o dokumencie.</param> 
        public Message AddCorrecting(Invoice doc)
        {
            // Starts as a failure, so only the successful save sets Result to true; the
            // replacement Messages built on the error paths below leave IsCorrectionDocument at
            // its default.
            Message func_result = new Message { Result = false, Msg = string.Empty, IsCorrectionDocument = true };
            // `ErrMsg` is a class-level field shared with other methods of the partial class, so
            // it is cleared here before this call adds its own save errors to it.
            ErrMsg = string.Empty;
            Magazyn magazyn = null;
            InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow statusyDokumentowDostep = null;
            try
            {
                // The status service is fetched before any lookup because the switch on
                // `SkutekMagazynowy` reads its default statuses.
                statusyDokumentowDostep = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IStatusyDokumentow>();
                InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazy dokumentySprzedazy = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Dokumenty.Logistyka.IDokumentySprzedazy>();
                //sprawdzenie czy istnieje magazyn o Id podanym w obiekcie Invoice
                magazyn = ((Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.ModelOrganizacyjny.IMagazyny>().Dane.Wszystkie().Where(m => m.Id == doc.Magazyn).FirstOrDefault();

                    // With no warehouse matching `doc.Magazyn`, nothing is created and the result
                    // is "Brak magazynu".
                    if (magazyn != null)
                    {
                        // `FirstOrDefault` yields null when no sales document has the Id
                        // `doc.IdFAZal`, which leads to the "Nie znaleziono dokumentu źródłowego."
                        // result.
                        InsERT.Moria.ModelDanych.DokumentDS dokument = (from order in dokumentySprzedazy.Dane.Wszystkie()
                                                                        where order.Id == doc.IdFAZal
                                                                        select order).FirstOrDefault();
                        if (dokument != null)
                        {
                            // The correction is created with the source document's configuration.
                            // The using block disposes it only after both the save and the custom
                            // field writes.
                            using (InsERT.Moria.Dokumenty.Logistyka.IKorektaDokumentuSprzedazy korekta = ((Uchwyt)Conn).KorektyDokumentowSprzedazy().Utworz(dokument.Konfiguracja))
                            {
                                // Links the correction to the source before positions are added,
                                // since every position added below is one of that source's
                                // positions.
                                korekta.Dane.DokumentKorygowany = dokument;
                                foreach (var poz in doc.Lines)
                                {
                                    // Source positions are matched by the current assortment
                                    // symbol against the line's SKU. If several positions share a
                                    // symbol, only the first is corrected, and an input line with
                                    // no match is skipped without any message.
                                    InsERT.Moria.ModelDanych.PozycjaDokumentu pozycjaDokumentu = dokument.Pozycje.Where(p => p.AsortymentAktualny.Symbol == poz.SKU).FirstOrDefault();
                                    if (pozycjaDokumentu != null)
                                    {
                                        var p = pozycjaDokumentu.Cena.BruttoPoRabacie;
                                        // The source position is passed with the line's quantity
                                        // `poz.Qty`, which becomes the quantity for that position
                                        // in the correction.
                                        korekta.Pozycje.Dodaj(pozycjaDokumentu, poz.Qty);
                                    }
                                }
                                // obsługa skutków magazynowych
                                switch (doc.SkutekMagazynowy)
                                {
                                    // Value 1 means goods issued and performed, 2 means deferred
                                    // execution, 3 means without issue. Any other value, for
                                    // example 0, falls to the default and gets the same deferred
                                    // status as 2.
                                    case 1:
                                        korekta.Dane.StatusDokumentu = statusyDokumentowDostep.DaneDomyslne.Sprzedaz_WydanoWykonano;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Wydano Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                    case 2:
                                        korekta.Dane.StatusDokumentu = statusyDokumentowDostep.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Odłożone Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                    case 3:
                                        korekta.Dane.StatusDokumentu = statusyDokumentowDostep.DaneDomyslne.Sprzedaz_BezWydania;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Bez Wydania", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                    default:
                                        korekta.Dane.StatusDokumentu = statusyDokumentowDostep.DaneDomyslne.Sprzedaz_OdlozoneWykonanie;
                                        AddLogMessage("Dodanie skutku magazynowego: Sprzedaż Odłożone Wykonano", Dane.evLog, Dane.ErrorLogCmd);
                                        break;
                                }
                                // The payment is added after all positions are in place, so it
                                // covers the corrected document amount.
                                korekta.Platnosci.DodajDomyslnaPlatnoscNatychmiastowaNaKwoteDokumentu();

                                // On a failed save, each validation error from `PodajBledy` is
                                // appended to `ErrMsg` with no separator between entries. The
                                // symbol is listed first only when it is not empty.
                                if (!korekta.Zapisz())
                                {
                                    ErrMsg = string.Empty;
                                    func_result.Result = false;
                                    foreach (var blad in PodajBledy((Uchwyt)Conn, korekta))
                                    {
                                        if (!string.IsNullOrEmpty(blad.Symbol))
                                            ErrMsg += string.Format("Symbol: {2}, Ważność: {0}, Informacja: {1}", blad.Waznosc.ToString(), blad.Tresc, blad.Symbol);
                                        else
                                            ErrMsg += string.Format("Ważność: {0}, Informacja: {1}", blad.Waznosc.ToString(), blad.Tresc);
                                    }
                                    // A failed save that reports no errors still gets an
                                    // explanatory message, so `Msg` is never empty on this path.
                                    if (ErrMsg == string.Empty)
                                        func_result.Msg = "API Nexo nie pozwoliło zapisać faktury jednak nie podało komunikatu o błędzie.";
                                    else
                                        func_result.Msg = "Wystąpił błąd podczas wystawiania faktury. Opis" + ErrMsg;
                                }
                                else
                                {
                                    // On success, `Msg` carries the full document number
                                    // (`PelnaSygnatura`) instead of an error text, and the new
                                    // document's Id and issue date are returned with it.
                                    func_result.Result = true;
                                    func_result.Id = korekta.Dane.Id;
                                    func_result.Msg = korekta.Dane.NumerWewnetrzny.PelnaSygnatura;
                                    func_result.DocumentDate = korekta.Dane.DataWystawienia();
                                }
                                // po zapisaniu korekty zapisujemy pola wlasne
                                if (doc.PolaWlasne != null && doc.PolaWlasne.Count > 0)
                                {
                                    IEnumerable<IZaawansowanePoleWlasne> pola;
                                    // If the field definitions for sales documents cannot be
                                    // fetched, every supplied custom field is ignored.
                                    if (((Uchwyt)Conn).PodajObiektTypu<IZaawansowanePolaWlasne>().SprobujPobracZaawansowanePolaWlasne<InsERT.Moria.ModelDanych.DokumentDS>(out pola))
                                    {
                                        foreach (var f in doc.PolaWlasne)
                                        {
                                            // odpowiednie accessory abyśmy mogli ustawiać wartości w polach wlasnych
                                            var wybranePole = pola.Where(a => a.Nazwa == f.Pole).FirstOrDefault();
                                            // Values whose `Pole` matches no defined field name
                                            // are skipped.
                                            if (wybranePole != null)
                                            {
                                                // A new accessor on the correction's data is created
                                                // for each matched field.
                                                var wartosc_pola_wlasnego = ((Uchwyt)Conn).UtworzPolaWlasneAdv2Accessor(korekta.Dane, true);
                                                switch (wybranePole.Typ)
                                                {
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Tekstowy:
                                                        // Text is cut to its first 255 characters, so a
                                                        // 300-character value is stored as 255 characters; a
                                                        // null value is passed on unchanged.
                                                        string limit_zm = f.Wartosc;
                                                        if (limit_zm != null && limit_zm.Length > 255)
                                                            limit_zm = f.Wartosc.Substring(0, 255);
                                                        wartosc_pola_wlasnego.UstawWartoscTypuTekst(wybranePole.Nazwa, limit_zm);
                                                        break;
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.Data:
                                                        DateTime data_zm;
                                                        // Parsing follows the current culture. A value that
                                                        // does not parse leaves the field unset and produces
                                                        // no error.
                                                        if (DateTime.TryParse(f.Wartosc, out data_zm))
                                                            wartosc_pola_wlasnego.UstawWartoscTypuData(wybranePole.Nazwa, data_zm);
                                                        break;
                                                    // Integer values are stored only if `int.TryParse`
                                                    // succeeds. A non-numeric text, or one beyond the
                                                    // int range, is dropped.
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaCalkowita:
                                                        int wartosc = 0;
                                                        if (int.TryParse(f.Wartosc, out wartosc))
                                                            wartosc_pola_wlasnego.UstawWartoscTypuLiczbaCalkowita(wybranePole.Nazwa, wartosc);
                                                        break;
                                                    // Decimal values are parsed with the current
                                                    // culture's decimal separator, so "1,5" and "1.5"
                                                    // may not both be accepted.
                                                    case TypSkalarnyZaawansowanegoPolaWlasnego.LiczbaRzeczywista:
                                                        decimal wartoscDecymal = 0;
                                                        if (decimal.TryParse(f.Wartosc, out wartoscDecymal))
                                                            wartosc_pola_wlasnego.UstawWartoscTypuLiczbaRzeczywista(wybranePole.Nazwa, wartoscDecymal);
                                                        break;
                                                    // Field types other than text, date, integer and
                                                    // real number receive no value.
                                                    default:
                                                        break;
                                                }

                                            }
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            func_result = new Message { Result = false, Msg = "Nie znaleziono dokumentu źródłowego.", StackTrace = string.Empty };
                        }
                    }
                    else
                    {
                        func_result = new Message { Result = false, Msg = "Brak magazynu", StackTrace = string.Empty };
                    }
            }
            catch (Exception e)
            {
                // Any exception from the lookups, the save or the field writes becomes a failed
                // `Message`. The exception text goes into `Msg` and the prefixed stack trace into
                // `StackTrace`.
                func_result = new Message { Result = false, Msg = e.Message, StackTrace = ("Błąd podczas zapisywania faktury. Opis:" + e.StackTrace) };
            }
            // Every path ends here with one `Message`, and the method never throws to its caller.
            return func_result;
        }
       
    }
}
