/*
 * Assembles kits for a batch of orders by draining the pending queues TowaryDoRW and TowaryDoPW
 * into two warehouse documents in the chosen warehouse: an RW holding the components and a PW
 * holding the finished kits. Queue entries belong to the batch when an order matches them, either
 * by a positive ID equal to SklepId or by a non-empty GUID equal to Guid. The RW is saved first,
 * and the net values of its positions are summed per kit in a local list. Those sums are then
 * divided into unit prices on the matching PW positions. If the PW cannot be saved, the RW is
 * looked up and deleted again; the outcome, the error text and the created documents are returned
 * in one Message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lormeVan.Set.Faktury;
using InsERT.Mox.ObiektyBiznesowe;
using InsERT.Moria.CennikiICeny;
using InsERT.Moria.Dokumenty.Logistyka;
using InsERT.Moria.Klienci;
using InsERT.Moria.ModelDanych;
using InsERT.Moria.ModelOrganizacyjny;
using InsERT.Moria.Narzedzia;
using InsERT.Moria.Sfera;

namespace lormeVan.Set.Zamowienia
{
    public partial class Nexo: IZamowienia, IDisposable
    {
        /// <summary>
        /// Funkcja kompletuje towary do podanych zamówień: tworzy dokument RW dla składników i dokument PW dla kompletów.
        /// </summary>
        /// <param name="zamDodane">Lista zamówień (ID/GUID).</param>
        /// <param name="magazyn">id magazynu</param>
        /// <param name="issueMethod">identyfikator funkcji wyliczania ceny bazowej</param>
        /// <returns>Wynik operacji wraz z listą utworzonych dokumentów.</returns>
        public Message ZmontujKomplety(List<Order> zamDodane, int magazyn, string issueMethod)
        {
            #region Deklaracja
            // The message starts as a success; each failure path below sets Result to false and
            // replaces or extends Msg, so "OK" survives only when nothing failed.
            Message message = new Message { Msg = "OK", Result = true };
            // ErrMsg is cleared here and is not touched again in this method.
            ErrMsg = string.Empty;
            Konfiguracja defRW;
            Konfiguracja defPW;
            InsERT.Moria.ModelDanych.Magazyn wz = null;
            IRozchodyWewnetrzne magRW = null;
            // Holds one entry per kit Id, with the net values before and after discount summed
            // over all of that kit's component positions on the RW.
            List<Komplety> lista = new List<Komplety>();
            #endregion
            // Any exception inside, including one from a save or delete, is caught below and
            // turned into a failed Message with the stack trace.
            try
            {
                // Documents are built only when both queues hold at least one entry for the given
                // orders. For example, an order with ID 12 matches an entry with SklepId 12, and
                // an order with ID 0 and GUID "abc" matches an entry whose Guid is "abc". This
                // check also keeps the first Dequeue calls below from running on an empty queue.
                if (TowaryDoRW.Where(a => zamDodane.Where(b => (b.ID > 0 && b.ID == a.SklepId) || (b.GUID != string.Empty && b.GUID == a.Guid)).Count() > 0).Count() > 0 && TowaryDoPW.Where(a => zamDodane.Where(b => (b.ID > 0 && b.ID == a.SklepId) || (b.GUID != string.Empty && b.GUID == a.Guid)).Count() > 0).Count() > 0)
                {
                    ((Uchwyt)Conn).PodajObiektTypu<IStatusyDokumentow>();

                    // magRW is kept beyond the RW using block, because the rollback after a failed
                    // PW save looks the RW up through it again.
                    magRW = ((Uchwyt)Conn).PodajObiektTypu<IRozchodyWewnetrzne>();
                    defRW = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.RozchodWewnetrzny;
                    // FirstOrDefault leaves wz null when no warehouse has that Id; the same wz is
                    // assigned to both the RW and the PW.
                    wz = ((Uchwyt)Conn).PodajObiektTypu<IMagazyny>().Dane.Wszystkie().Where(m => m.Id == magazyn).FirstOrDefault();

                    ((Uchwyt)Conn).PodajObiektTypu<IPodmioty>();

                    // dokDocelowy and idRW are filled only after the RW saves; the PW notes, the
                    // rollback lookup and the rollback error text all read them.
                    string dokDocelowy = string.Empty;
                    int idRW = 0;
                    List<string> GUIDs = new List<string>();
                    List<long> IDs = new List<long>();
                    // The default RW configuration supplies the document's settings; the using
                    // block disposes the document object whether or not it saved.
                    using (IRozchodWewnetrzny dok = magRW.Utworz(defRW))
                    {
                        dok.Dane.Magazyn = wz;
                        dok.ZarezerwujNumer();

                        string zam = string.Empty;
                        // Orders with a positive ID go to IDs and all others to GUIDs. For orders
                        // 12 and "abc", zam becomes "12, abc, " with a trailing separator.
                        foreach (var item in zamDodane)
                        {
                            if (item.ID > 0)
                            {
                                IDs.Add(item.ID);
                                zam += item.ID + ", ";
                            }
                            else
                            {
                                GUIDs.Add(item.GUID);
                                zam += item.GUID + ", ";
                            }

                        }
                        dok.Dane.Uwagi = string.Format("s2s - kompletacja do zamówień: {0}", zam);

                        // A fixed set of identifier strings selects the base-price function that
                        // sets the RW prices; any other string, null included, gets the same
                        // function as the first case.
                        switch (issueMethod)
                        {
                            case "5a0fbe82-98d9-409a-897d-0803bb54d264": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgSredniejWazonejCenyZIstnejacychDostaw_ID; break;
                            case "ebc0b53a-85af-42fa-9086-b6da108b5bcc": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyZNajstarszejIstniejacejDostawy_ID; break;
                            case "50cc400a-ed68-491c-861b-b2bbeda30cf2": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyZNajmlodszejIstniejacejDostawy_ID; break;
                            case "b53f4294-a72d-494f-b4be-245f09175697": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyEwidencyjnej_ID; break;
                            case "3d4905fa-ac19-470f-a7f3-8f85e36504d6": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgWartosciSkladnikow_ID; break;
                            case "2940f592-00dd-4dfc-9d3e-d3989382542f": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgOstatniejCenyZakupu_ID; break;
                            case "8e20ffe2-72c4-4ae7-b221-86f989253e0d": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgSredniejArytmetycznejCenyZIstnejacychDostaw_ID; break;
                            case "b334d47f-3eb2-488b-917a-5538deee3bfb": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyDostawy_ID; break;
                            case "3cfa0b80-6fe7-4db8-97a2-0c14e2a0fcaf": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMinimalnejCenyZIstniejacejDostawy_ID; break;
                            case "5b31c4c8-92e8-44ec-a7d5-dea71c1b871a": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyZIstniejacejDostawy_ID; break;
                            case "e0ac4aa0-2e59-4ba4-9330-c0da1fe64ed8": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgMaksymalnejCenyDostawy_ID; break;
                            case "28de113a-b1d2-4ece-b169-7c9d9ce174b4": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgOstatniejCenyPrzychodu_ID; break;
                            case "4c2e382c-9a47-4d54-a433-0bc1cb3070de": dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgCenyZOstatniejDostawy_ID; break;
                            default: dok.Dane.FunkcjaWyliczaniaCenyZeStanami = FunkcjeWyliczaniaCenyBazowej.FunkcjaWyliczaniaCenyBazowejWgSredniejWazonejCenyZIstnejacychDostaw_ID; break;
                        }

                        // The loop drains the whole queue. Entries that belong to none of the
                        // given orders are dequeued and dropped without being added to any
                        // document.
                        TowarDoRW twRW = TowaryDoRW.Dequeue();
                        do
                        {
                            if (zamDodane.Where(a => (a.ID > 0 && a.ID == twRW.SklepId) || (a.GUID != string.Empty && a.GUID == twRW.Guid)).Count() > 0)
                            {
                                // Each matching entry becomes its own position, so two entries for
                                // the same component yield two positions.
                                PozycjaDokumentu pozycja = dok.Pozycje.Dodaj(twRW.Towar, twRW.Ilosc, twRW.JM);
                                // Component values are grouped under the kit they build. For
                                // example, positions of 30 and 20 for kit 7 leave one list entry
                                // for kit 7 with a total of 50.
                                Komplety kom = lista.Where(a => a.Komplet.Id == twRW.Komplet.Id).FirstOrDefault();
                                if (kom != null)
                                {
                                    Wartosc wartosc = pozycja.PodajWartosc();
                                    kom.PoRabacie += wartosc.NettoPoRabacie;
                                    kom.PrzedRabatem += wartosc.NettoPrzedRabatem;
                                }
                                else
                                {
                                    Wartosc wartosc = pozycja.PodajWartosc();
                                    lista.Add(new Komplety { Komplet = twRW.Komplet, PoRabacie = wartosc.NettoPoRabacie, PrzedRabatem = wartosc.NettoPrzedRabatem });
                                }
                            }
                            if (TowaryDoRW.Count > 0)
                            {
                                twRW = TowaryDoRW.Dequeue();
                            }
                            else
                            {
                                twRW = null;
                            }
                        } while (twRW != null);

                        // On a failed save, the RW Id and number are never read and nothing is
                        // added to AddDocuments. The PW queue is not drained on this path.
                        if (!dok.Zapisz())
                        {
                            message.Msg = string.Empty;
                            string wiadomosc = string.Empty;
                            // Error texts are joined with no separator between entries; the symbol
                            // is included only when it is not empty.
                            foreach (var e in Rozszerzenia.PodajBledy((Uchwyt)Conn, dok))
                            {
                                if (!string.IsNullOrEmpty(e.Symbol))
                                {
                                    wiadomosc += string.Format("Symbol: {2}, Ważność: {0}, Informacja: {1}", e.Waznosc.ToString(), e.Tresc, e.Symbol);
                                }
                                else
                                {
                                    wiadomosc += string.Format("Ważność: {0}, Informacja: {1}", e.Waznosc.ToString(), e.Tresc);
                                }
                            }
                            // An empty error list still counts as a failure and gets its own
                            // message.
                            if (wiadomosc == string.Empty)
                            {
                                message.Msg = "API Nexo nie pozwoliło zapisać dokumentu RW jednak nie podało komunikatu o błędzie.";
                                message.Result = false;
                            }
                            else
                            {
                                message.Msg = "Błąd przy zapisie RW. Opis: " + wiadomosc;
                                message.Result = false;
                            }
                            
                        }
                        else
                        {
                            message.Result = true;

                            // The full signature is kept so the PW notes can name the RW it came
                            // from.
                            dokDocelowy = dok.Dane.NumerWewnetrzny.PelnaSygnatura;
                            idRW = dok.Dane.Id;
                            // Type 6 marks the RW entry. The same GUIDs and IDs list objects are
                            // passed to the PW entry later as well.
                            message.AddDocuments.Add(new AddDocument { Id = idRW, Number = dokDocelowy, TypDokumentu = 6, OrdersNumbers = GUIDs, OrdersIDs = IDs });
                        }
                    }

                    // The PW is created only after the RW has been saved.
                    if (message.Result)
                    {
                        IPrzychodyWewnetrzne magPW = ((Uchwyt)Conn).PodajObiektTypu<IPrzychodyWewnetrzne>();
                        defPW = ((Uchwyt)Conn).PodajObiektTypu<IKonfiguracje>().DaneDomyslne.PrzychodWewnetrzny;
                        using (IPrzychodWewnetrzny dokPW = magPW.Utworz(defPW))
                        {
                            dokPW.Dane.Magazyn = wz;
                            dokPW.ZarezerwujNumer();

                            // The asterisks around the RW number are part of the note text.
                            dokPW.Dane.Uwagi = string.Format("s2s - kompletacja. Do: *{0}*", dokDocelowy);

                            // Quantities are totalled per product Id before the loop below empties
                            // the queue; afterwards the entries could no longer be summed. For
                            // example, two matching entries for product 7 with quantities 1 and 1
                            // give ilosciPW[7] = 2.
                            var ilosciPW = TowaryDoPW.Where(b => zamDodane.Where(a => (a.ID > 0 && a.ID == b.SklepId) || (a.GUID != string.Empty && a.GUID == b.Guid)).Count() > 0).GroupBy(b => b.Towar.Id).ToDictionary(g => g.Key, g => g.Sum(b => b.Ilosc));
                            // The queue is not empty here, because the check at the top found at
                            // least one matching PW entry.
                            TowarDoPW twPW = TowaryDoPW.Dequeue();
                            do
                            {
                                if (zamDodane.Where(a => (a.ID > 0 && a.ID == twPW.SklepId) || (a.GUID != string.Empty && a.GUID == twPW.Guid)).Count() > 0)
                                {
                                    PozycjaDokumentu pozycja = dokPW.Pozycje.Dodaj(twPW.Towar, twPW.Ilosc, twPW.JM);
                                    // A PW product is matched to the kit values by comparing its
                                    // own Id with the kit Id recorded from the RW entries; when no
                                    // kit entry matches, this code sets no price on the position.
                                    Komplety test = lista.Where(a => a.Komplet.Id == twPW.Towar.Id).FirstOrDefault();
                                    if (test != null)
                                    {
                                        // The summed component value is spread over the total quantity
                                        // of that kit in the batch to give a unit price. For example, a total of 50 for a
                                        // quantity of 2 gives 25 per unit. A quantity of 0 would
                                        // divide by zero.
                                        pozycja.Cena.NettoPrzedRabatem = test.PrzedRabatem / ilosciPW[twPW.Towar.Id];
                                        pozycja.Cena.NettoPoRabacie = test.PoRabacie / ilosciPW[twPW.Towar.Id];
                                    }
                                }
                                if (TowaryDoPW.Count > 0)
                                {
                                    twPW = TowaryDoPW.Dequeue();
                                }
                                else
                                {
                                    twPW = null;
                                }
                            } while (twPW != null);

                            // If the PW fails to save, its errors are formatted the same way as
                            // the RW errors, and Result becomes false, which starts the rollback
                            // below.
                            if (!dokPW.Zapisz())
                            {
                                string wiadomosc = string.Empty;
                                foreach (var e in Rozszerzenia.PodajBledy((Uchwyt)Conn, dokPW))
                                {
                                    if (!string.IsNullOrEmpty(e.Symbol))
                                    {
                                        wiadomosc += string.Format("Symbol: {2}, Ważność: {0}, Informacja: {1}", e.Waznosc.ToString(), e.Tresc, e.Symbol);
                                    }
                                    else
                                    {
                                        wiadomosc += string.Format("Ważność: {0}, Informacja: {1}", e.Waznosc.ToString(), e.Tresc);
                                    }
                                }
                                if (wiadomosc == string.Empty)
                                {
                                    message.Msg = "API Nexo nie pozwoliło zapisać dokumentu PW jednak nie podało komunikatu o błędzie.";
                                    message.Result = false;
                                }
                                else
                                {
                                    message.Msg = "Błąd przy zapisie PW. Opis: " + wiadomosc;
                                    message.Result = false;
                                }
                            }
                            // Result can only be false here because the PW save failed, since it
                            // was true when the PW was started.
                            if(!message.Result)
                            {
                                // The saved RW is looked up by the Id taken after its save, and
                                // its business object is fetched so it can be deleted.
                                InsERT.Moria.ModelDanych.DokumentRW rwDoUsuniecia = magRW.Dane.Wszystkie().Where(a => a.Id == idRW).FirstOrDefault();
                                IRozchodWewnetrzny rwObiekt = magRW.Znajdz(rwDoUsuniecia);
                                // The RW entry is removed from AddDocuments only when its deletion
                                // succeeds. When deletion fails, the RW entry stays in the list
                                // and the error is reported.
                                if (rwObiekt.Usun())
                                {
                                    message.AddDocuments.RemoveAll(a => a.Id == idRW);
                                }
                                else
                                {
                                    string wiadomosc = string.Empty;
                                    foreach (var e in Rozszerzenia.PodajBledy((Uchwyt)Conn, rwObiekt))
                                    {
                                        if (!string.IsNullOrEmpty(e.Symbol))
                                        {
                                            wiadomosc += string.Format("Symbol: {2}, Ważność: {0}, Informacja: {1}", e.Waznosc.ToString(), e.Tresc, e.Symbol);
                                        }
                                        else
                                        {
                                            wiadomosc += string.Format("Ważność: {0}, Informacja: {1}", e.Waznosc.ToString(), e.Tresc);
                                        }
                                    }
                                    // The deletion error is appended directly after the PW save
                                    // error, with no separator between the two texts.
                                    message.Msg += string.Format("Błąd podczas usuwania dokumentu RW *{0}*. Opis: {1}", dokDocelowy, wiadomosc);
                                }
                            }
                            else
                            {
                                // Type 13 marks the PW entry; it is added only when the PW saved,
                                // next to the RW entry added earlier.
                                message.AddDocuments.Add(new AddDocument { Id = dokPW.Dane.Id, Number = dokPW.Dane.NumerWewnetrzny.PelnaSygnatura, TypDokumentu = 13, OrdersNumbers = GUIDs, OrdersIDs = IDs });
                            }
                        }
                    }
                }
                else
                {
                    // When either queue has nothing for these orders, both queues are replaced
                    // with empty ones, so every pending entry for any order is dropped.
                    TowaryDoPW = new Queue<TowarDoPW>();
                    TowaryDoRW = new Queue<TowarDoRW>();
                }
            }
            catch (Exception e)
            {
                // Result and Msg describe the exception. Documents already listed in AddDocuments
                // remain there, and no RW saved before the exception is deleted.
                message.Result = false;
                message.Msg = "Błąd w metodzie ZmontujKomplety. Opis:" + e.Message;
                message.StackTrace = e.StackTrace;
            }

            // The message is returned on every path, including after an exception.
            return message;
        }
    }
}
