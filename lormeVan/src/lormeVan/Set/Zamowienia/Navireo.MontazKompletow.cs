/*
 * For each order line, looks up the product's symbol and its pro_Typ from the products table, and
 * checks whether it is an active kit of kind 8. If so, it checks each component against warehouse
 * stock, also counting quantities already queued in TowaryDoRW. Only when every component passes
 * does it queue the component RW entries and one PW entry for the kit. All of this runs on a
 * separate STA foreground thread that the caller joins, using the shared Conn and Trans. The
 * thread's Message comes back through a TaskCompletionSource.
 */
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using InsERT;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Threading;
using System.Runtime.Versioning;
using System.Runtime.InteropServices;
using System.Threading.Tasks;

namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Returns OK at once when MontazKompletow is off; otherwise returns the worker thread's
        /// message. dokumentSklepId is copied onto every RW and PW entry queued here.
        /// </summary>
        [STAThread]
        private Message MontazKompletow(List<Linia> linie, Opcje.Linia Ustawienia, long dokumentSklepId)
        {
            //ustawienia
            if (Ustawienia.MontazKompletow)
            {
                //łącze
                if (!ConnectionInfo.Przekazano) return new Message { Msg = "Nie przekazano danych do połączenia", Result = false };
                //subiekt
                //przygotowanie zadania startowego        // sql w oddzielnym wątku i msg do niego
                var taskCompletionSource = new TaskCompletionSource<Message>();
                // The thread is set to STA before Start, and Join blocks the caller until the
                // thread ends.
                Thread thread = new Thread(delegate ()
                {
                    // Default success result; only the null-connection branch and the catch
                    // overwrite it, so lines that are skipped still leave OK.
                    Message Msg = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = String.Empty };
                    InsERT.Navireo Program = null;
                    try
                    {
                        Program = SetConnection();
                        bool Awaria;
                        if (Program != null)
                        {
                            foreach (var f in linie)
                            {
                                Awaria = false;
                                var Bledy = "";
                                int id = SzukajSymbolu(1, f, Ustawienia, out Awaria, out Bledy);
                                int pro_Typ = 0;
                                // pro_Typ stays 0 when no row matches; if several rows match, the
                                // last one read wins.
                                using (var cmd = new SqlCommand("SELECT [pro_Typ] FROM [ralrotro].[dbo].[produkty] WHERE [pro_ProduktId] = @id AND [pro_Sklep] = @sklep", (SqlConnection)Conn, (SqlTransaction)Trans))
                                {
                                    cmd.Parameters.AddWithValue("@id", id);
                                    cmd.Parameters.AddWithValue("@sklep", Ustawienia.IdUstawienia);
                                    var reader = cmd.ExecuteReader();
                                    while (reader.Read())
                                    {
                                        pro_Typ = reader.GetInt32(0);
                                    }
                                    reader.Close();
                                }
                                // Lines whose symbol lookup gives no positive id are skipped.
                                if (id > 0)
                                {
                                    // With MontazKompletowPodKonfig set, only products of pro_Typ
                                    // 1 are assembled; without it, every found product is
                                    // considered.
                                    if (!Ustawienia.MontazKompletowPodKonfig || pro_Typ == 1)
                                    {
                                        var Towar = (Towar)Program.TowaryManager.Wczytaj(id);
                                        if (Towar.Rodzaj == 8 && Towar.Aktywny)
                                        {
                                            // Cleared on the first component that is inactive or
                                            // short, so nothing from this order line is queued:
                                            // all or nothing per line.
                                            bool Wypadniecie = true;
                                            var ListaRW = new List<TowarDoRW>();
                                            // Components are read by 1-based index up to Liczba.
                                            for (var i = 1; i <= Towar.Skladniki.Liczba; i++)
                                            {
                                                var ItemRW = new TowarDoRW();

                                                var Skladnik = (TwSkladnik)Towar.Skladniki.Wczytaj(i);
                                                // Per-kit component quantity times the ordered kit
                                                // quantity, e.g. 2 per kit and 3 kits ordered gives
                                                // 6.
                                                ItemRW.Ilosc = (decimal)(Skladnik.Ilosc * f.Ilosc);
                                                ItemRW.Towar = Skladnik.TowarId;
                                                ItemRW.SklepId = dokumentSklepId;
                                                //Sprawdzenie czy wystarczy towaru w magazynie do pełnego zlecenia
                                                decimal Stan = CheckStan(Skladnik.TowarId, Ustawienia.Magazyn, (SqlConnection)Conn, (SqlTransaction)Trans);
                                                // Amounts already queued for the same component
                                                // count against its stock. With stock 10, 5 already
                                                // queued and 6 needed, 10 < 11, so the kit is
                                                // rejected.
                                                decimal SumaStanuNaRWZrobione = TowaryDoRW.Where(a => a.Towar == Skladnik.TowarId).Sum(a => a.Ilosc);
                                                var Towar1 = (Towar)Program.TowaryManager.Wczytaj(Skladnik.TowarId);
                                                if (!Towar1.Aktywny || Stan < ItemRW.Ilosc + SumaStanuNaRWZrobione)
                                                {
                                                    Wypadniecie = false;
                                                    break;
                                                }
                                                ListaRW.Add(ItemRW);
                                            }
                                            // Components go into the shared queue only after all
                                            // of them passed, so a partial kit never reaches
                                            // TowaryDoRW.
                                            if (Wypadniecie)
                                            {
                                                foreach (var It in ListaRW)
                                                {
                                                    TowaryDoRW.Enqueue(It);
                                                }
                                                // One PW entry for the assembled kit itself, with
                                                // the order line's quantity.
                                                TowaryDoPW.Enqueue(new TowarDoPW { Ilosc = f.Ilosc, Towar = id, SklepId = dokumentSklepId });
                                            }
                                        }
                                    }
                                }
                            }

                            System.Runtime.InteropServices.Marshal.ReleaseComObject(Program);


                        }
                        else
                        {
                            Msg.Result = false;
                            Msg.Msg = "Brak połączenie z Subiekt GT (Sfera)";
                        }
                    }
                    catch (Exception e)
                    {
                        Msg.Result = false;
                        // The exception text is turned into the returned message by
                        // SferaGT.GetError.
                        Msg.Msg = SferaGT.GetError(e.Message);
                    }
                    // Reached after both normal completion and a caught exception, so the task
                    // gets a result in either case.
                    taskCompletionSource.SetResult(Msg);
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = false;
                thread.Start();
                thread.Join();

                // The thread has already been joined, so the task is complete and Result does not
                // wait.
                return taskCompletionSource.Task.Result;
            }
            return new Message { Result = true, Msg = "OK" };
        }
    }
}
