/*
 * Records a non-cash payment received for a customer order in the InsERT cash module and, unless
 * told otherwise, links it to the order as a prepayment. SetPayment first looks up a cash
 * operation by the payment number. Only when none exists does it create a new one. It then either
 * returns that operation or looks for the settlement created for it and attaches that settlement's
 * first position to the order. Save errors go into the shared ErrMsg field, and any exception is
 * turned into an error result instead of being rethrown.
 */
using InsERT;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.Dokumenty;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.Sfera;
using System;
using System.Linq;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo : IZamowienia, IDisposable
    {
        public ResultDocument SetPayment(Waluta wal, decimal kwota, string opis, Podmiot kontrahent, FormaPlatnosci forma,
            InsERT.Moria.Dokumenty.Logistyka.IZamowienieOdKlienta dok, string numerPlatnosci, bool bezPrzedplaty)
        {
            // This default, with ID 0 and Error false, is returned unchanged when a payment with
            // this number already exists.
            ResultDocument result = new ResultDocument() { ID = 0, Numer = string.Empty, TypeID = TypeDocument.KP, Error = false };
            try
            {
                var operacjaKasowa = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Kasa.IOperacjeKasowe>();
                // This takes the first of all cash stations, or null if none is defined.
                var stanowisko = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Kasa.IStanowiskaKasowe>().Dane.Wszystkie().FirstOrDefault();
                // A match means the payment was already recorded, so the whole creation branch is
                // skipped.
                OperacjaKasowa opKasowa = operacjaKasowa.Dane.Wszystkie(a => a.Numer == numerPlatnosci).FirstOrDefault();
                var rozrachunki = ((InsERT.Moria.Sfera.Uchwyt)Conn).PodajObiektTypu<InsERT.Moria.Rozrachunki.IRozrachunki>();
                if (opKasowa == null)
                {
                    using (var operacja = operacjaKasowa.Utworz())
                    {
                        // Gotowkowa false marks the operation as non-cash, and Wplyw true makes it
                        // an inflow. Its title embeds the order's full internal signature.
                        operacja.Dane.Gotowkowa = false;
                        operacja.Dane.Stanowisko = stanowisko;
                        operacja.Dane.Numer = numerPlatnosci;
                        operacja.Dane.Wplyw = true;
                        operacja.Dane.Waluta = wal;
                        operacja.Dane.Kwota = kwota;
                        operacja.UstawPodmiot(kontrahent);
                        operacja.Dane.FormaPlatnosci = forma;
                        operacja.Dane.Tytul = string.Format("Zamówienie nr {0}", dok.Dane.NumerWewnetrzny.PelnaSygnatura);
                        operacja.Dane.Opis = opis;
                        if (operacja.Zapisz() == false)
                        {
                            result.ID = 0;
                            // Errors are read from the failed operation, and ErrMsg is reset first
                            // so that it holds only this save's messages.
                            var errors = Rozszerzenia.PodajBledy((InsERT.Moria.Sfera.Uchwyt)Conn, operacja);
                            ErrMsg = string.Empty;
                            foreach (var error in errors)
                            {
                                // The message lists the operation's errors, one per line.
                                ErrMsg += string.Format("Symbol: {0}, Opis: {1}", error.Symbol, error.Tresc) + Environment.NewLine;
                            }
                            result.Error = true;
                            result.ErrorMsg = ErrMsg;
                        }
                        else
                        {
                            // With bezPrzedplaty set, the saved operation is returned and the
                            // order is left untouched.
                            if (bezPrzedplaty)
                            {
                                result = new ResultDocument() { ID = operacja.Dane.Id, Numer = operacja.Dane.Numer, Error = false, TypeID = TypeDocument.KP };
                            }
                            else
                            {
                                    InsERT.Moria.ModelDanych.PozycjaHarmonogramuRozrachunku platnoscPrzedplata = null;
                                // Settlements match when their source document text equals the
                                // payment number and their subject id is the customer's. The loop
                                // keeps the first position of the last match, so the result is
                                // null if nothing matches or that last settlement has no
                                // positions.
                                foreach (var rozrachunek in rozrachunki.Dane.Wszystkie().Where(a => a.DokumentZrodlowy == numerPlatnosci && a.Podmiot.Id == kontrahent.Id).ToList())
                                {
                                        platnoscPrzedplata = rozrachunek.Pozycje.FirstOrDefault();
                                }
                                if (platnoscPrzedplata != null)
                                {
                                    dok.Platnosci.DodajPrzedplate(platnoscPrzedplata);
                                    if (dok.Zapisz() == false)
                                    {
                                        ErrMsg = GetDocumentError((InsERT.Moria.Sfera.Uchwyt)Conn, dok);
                                    }
                                    else
                                    {
                                        result = new ResultDocument() { ID = operacja.Dane.Id, Numer = operacja.Dane.Numer, Error = false, TypeID = TypeDocument.KP };
                                    }
                                }
                                // ID is still 0 when no prepayment position was found or the order
                                // failed to save. The new operation is then deleted inside the
                                // using block, before disposal.
                                if (result.ID == 0)
                                {
                                    operacja.Usun();
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // The Polish prefix is followed by the exception's own message, and any earlier
                // result is discarded.
                result = new ResultDocument() { ID = 0, Numer = string.Empty, Error = true, TypeID = TypeDocument.KP, ErrorMsg = "Błąd podczas tworzenia płatności. Opis: " + ex.Message };
            }
            return result;
        }
    }
}
