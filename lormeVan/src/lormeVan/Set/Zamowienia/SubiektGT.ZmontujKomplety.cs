/*
 * Assembles kits in Subiekt GT through its Sfera COM objects. Components queued in TowaryDoRW are
 * issued on an RW document, and kit products queued in TowaryDoPW are received on a PW document,
 * in both cases only for items whose SklepId matches one of the given orders. ZmontujKomplety
 * opens a session with SetConnection on a dedicated STA thread, and prices the PW lines from the
 * RW values summed per kit. If the PW fails, the saved RW is deleted again. Failures come back as
 * a Message with Result false rather than as exceptions.
 */
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using InsERT;
using Microsoft.CSharp.RuntimeBinder;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    {
        [STAThread]
        public Message ZmontujKomplety(List<Order> zamDodane, int magazyn, string issueMethod)
        {
            // Without connection parameters no thread is started and both queues are left
            // untouched.
            if (!ConnectionInfo.Przekazano)
            {
                return new Message
                {
                    Msg = "Nie podano parametrów połączenia",
                    Result = false
                };
            }
            // The worker thread hands its Message back through this source. The caller joins the
            // thread before reading Task.Result, so the result is already set when it is read.
            TaskCompletionSource<Message> taskCompletionSource = new TaskCompletionSource<Message>();
            Thread thread = new Thread(delegate ()
            {
                // Starts as success. Each failing step sets Result to false and overwrites Msg,
                // and later steps check Result to decide whether to go on.
                Message message = new Message
                {
                    Msg = "OK",
                    Result = true,
                    Id = 0,
                    StackTrace = string.Empty
                };
                Subiekt subiekt = null;
                try
                {
                    // Running value of issued components per kit, filled while the RW is built and
                    // read when the PW is priced.
                    List<SumaSkladnikow> sumy = new List<SumaSkladnikow>();
                    subiekt = SetConnection();
                    if (subiekt != null)
                    {
                        // Documents created in this session are placed in the warehouse given by
                        // magazyn.
                        subiekt.MagazynId = magazyn;
                        // Both documents are built only when each queue holds at least one item
                        // that belongs to the given orders; otherwise nothing is posted.
                        if (TowaryDoRW.Where(a => zamDodane.Where(b => b.ID == a.SklepId).Count() > 0).Count() > 0 && TowaryDoPW.Where(a => zamDodane.Where(b => b.ID == a.SklepId).Count() > 0).Count() > 0)
                        {
                            int idRW = 0;
                            SuDokument dokumentRW = subiekt.SuDokumentyManager.DodajRW();
                            dokumentRW.Uwagi = "s2s - kompletacja";
                            string numer = string.Empty;
                            // The first item is taken before the loop because the do-while handles
                            // the current item, then fetches the next one, and stops when the
                            // queue is empty. Items whose SklepId matches no order are still
                            // dequeued, so they are dropped.
                            TowarDoRW twRW = TowaryDoRW.Dequeue();
                            try
                            {
                                do
                                {
                                    if ((from a in zamDodane
                                         where a.ID == twRW.SklepId
                                         select a).Count() > 0)
                                    {
                                        SuPozycja pozycja = dokumentRW.Pozycje.Dodaj(twRW.Towar);
                                        pozycja.IloscJm = twRW.Ilosc;
                                        // Example: two components of one kit, 2 units at net price
                                        // 10 and 3 units at 5, give values of 20 and 15, so that
                                        // kit's Suma becomes 35.
                                        decimal wartosc = twRW.Ilosc * pozycja.CenaNettoPoRabacie;
                                        SumaSkladnikow sumaSkladnikow = (from a in sumy
                                                                         where a.Komplet == twRW.Komplet
                                                                         select a).FirstOrDefault();
                                        if (sumaSkladnikow != null)
                                        {
                                            sumaSkladnikow.Suma += wartosc;
                                        }
                                        else
                                        {
                                            sumy.Add(new SumaSkladnikow
                                            {
                                                Suma = wartosc,
                                                Komplet = twRW.Komplet
                                            });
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
                                }
                                while (twRW != null);
                                // idRW and numer are set only after a successful save. The PW
                                // remarks quote numer, and the rollback uses idRW.
                                dokumentRW.Zapisz();
                                idRW = dokumentRW.Identyfikator;
                                numer = dokumentRW.NumerPelny;
                            }
                            catch (Exception ex)
                            {
                                message.Result = false;
                                message.Msg = "Montowanie kompletów. Błąd podczas tworzenia RW. Opis:" + ex.Message;
                            }
                            if (message.Result)
                            {
                                try
                                {
                                    SuDokument dokumentPW = subiekt.SuDokumentyManager.DodajPW();
                                    dokumentPW.Uwagi = string.Format("s2s - Kompletacja. Do: *{0}*", numer);
                                    // Same dequeue-then-loop pattern as the RW. Non-matching items
                                    // are consumed without being added.
                                    TowarDoPW twPW = TowaryDoPW.Dequeue();
                                    do
                                    {
                                        if ((from a in zamDodane
                                             where a.ID == twPW.SklepId
                                             select a).Count() > 0)
                                        {
                                            SuPozycja pozycjaPW = dokumentPW.Pozycje.Dodaj(twPW.Towar);
                                            pozycjaPW.IloscJm = twPW.Ilosc;
                                            // Sums were keyed by the RW item's Komplet, so a PW
                                            // line is priced only when its Towar equals that
                                            // Komplet value.
                                            SumaSkladnikow sumaSkladnikow2 = (from a in sumy
                                                                              where a.Komplet == twPW.Towar
                                                                              select a).FirstOrDefault();
                                            if (sumaSkladnikow2 != null && sumaSkladnikow2.Suma > 0m)
                                            {
                                                // Continuing the example, a PW line of 2 kits with a
                                                // Suma of 35 gets a net unit price of 35 / 2 =
                                                // 17.50. With no sum, or a sum of zero, the price
                                                // Subiekt filled in is kept.
                                                decimal cena = Math.Round(sumaSkladnikow2.Suma / twPW.Ilosc, 2);
                                                pozycjaPW.CenaNettoPrzedRabatem = cena;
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
                                    }
                                    while (twPW != null);
                                    dokumentPW.Zapisz();
                                }
                                catch (Exception ex2)
                                {
                                    message.Result = false;
                                    message.Msg = "Montowanie kompletów. Błąd podczas tworzenia PW. Opis:" + ex2.Message;
                                }
                                // A failed PW leaves the saved RW behind, so it is loaded by its
                                // identifier and deleted. A failure to delete is appended to the
                                // existing message.
                                if (!message.Result)
                                {
                                    try
                                    {
                                        subiekt.SuDokumentyManager.WczytajDokument(idRW).Usun(false);
                                    }
                                    catch (Exception ex3)
                                    {
                                        message.Msg += string.Format("Błąd przy usuwaniu dokumentu RW *{0}. Opis: {1}.", numer, ex3.Message);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // When the queues do not both hold items for these orders, both are
                            // replaced with empty queues, which discards everything that was
                            // queued.
                            TowaryDoPW = new Queue<TowarDoPW>();
                            TowaryDoRW = new Queue<TowarDoRW>();
                        }
                        // Releases the COM session object once the documents have been handled.
                        Marshal.ReleaseComObject(subiekt);
                    }
                    else
                    {
                        // SetConnection returned null; its own error text was stored in ErrMsg,
                        // while this message stays generic.
                        message.Result = false;
                        message.Msg = "Brak połączenia z Subiekt GT (Sfera).";
                    }
                }
                catch (Exception ex4)
                {
                    // Any other exception is turned into readable text by SferaGT.GetError and
                    // marks the run as failed.
                    message.Result = false;
                    message.Msg = SferaGT.GetError(ex4.Message);
                }
                taskCompletionSource.SetResult(message);
            });
            // The worker runs in a single-threaded apartment for the COM calls, and Join keeps the
            // method synchronous for its caller.
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = false;
            thread.Start();
            thread.Join();
            return taskCompletionSource.Task.Result;
        }

        /// <summary>
        /// Creates the Sfera GT object, fills it with the connection settings and starts a Subiekt
        /// session. On any failure it stores the translated error in ErrMsg and returns null, which
        /// ZmontujKomplety reports as a missing connection.
        /// </summary>
        private Subiekt SetConnection()
        {
            Subiekt result = null;
            try
            {
                GT gt = (GT)Activator.CreateInstance(Type.GetTypeFromCLSID(new Guid("F8605331-7454-4A45-98DB-A69EBB3D2947")));
                gt.Produkt = ProduktEnum.gtaProduktSubiekt;
                // Mixed authentication passes the SQL login and password. Windows authentication
                // sets neither of them.
                if (!ConnectionInfo.IsWindowsAuthentication)
                {
                    gt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaMieszana;
                    gt.Uzytkownik = ConnectionInfo.UserName;
                    gt.UzytkownikHaslo = ConnectionInfo.Password;
                }
                else
                {
                    gt.Autentykacja = AutentykacjaEnum.gtaAutentykacjaWindows;
                }
                gt.Serwer = ConnectionInfo.Server;
                gt.Baza = ConnectionInfo.DatabaseName;
                // The operator name and password are set in both authentication modes, from
                // AppUserName and AppPassword.
                gt.Operator = ConnectionInfo.AppUserName;
                gt.OperatorHaslo = ConnectionInfo.AppPassword;
                
                // The object returned by Uruchom is cast to Subiekt, which gives access to the
                // document manager used above.
                result = (Subiekt)gt.Uruchom(0, 4);
            }
            catch (Exception ex)
            {
                ErrMsg = SferaGT.GetError(ex.Message);
                result = null;
            }
            return result;
        }
    }
}
