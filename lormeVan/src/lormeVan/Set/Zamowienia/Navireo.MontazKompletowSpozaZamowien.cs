/*
 * Finds assembled sets (item kind 8) in one warehouse whose reserved quantity exceeds stock, and
 * queues them for assembly when their components can cover the shortfall. The Sfera work runs on a
 * dedicated STA thread while the caller waits for it. The thread first reads shortfalls with SQL
 * on Conn and Trans. For each set it then loads the item and its components through Navireo and
 * checks every component's stock against what the TowaryDoRW queue already holds. Sets that pass
 * put their component issue lines into TowaryDoRW and one receipt line into TowaryDoPW; the
 * outcome comes back as a Message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using static emo.SharedCode.webAPI.Order.Dokumenty;
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using InsERT;

namespace lormeVan.Set.Zamowienia
{
    /// <summary>
    /// Obsługa zamówień z Navireo
    /// </summary>
    public partial class Navireo : IZamowienia, IDisposable
    {
        /// <summary>
        /// Montaż produktów złożonych spoza zamówień
        /// Artykuły złożone z właściwością "Zakaz tworzenia WZ-ek i FV-ek na stanie niedodatnim" na TAK, które mają w swoim składzie towary z ujemnym stanem magazynowym, zostaną zmontowane automatycznie.
        /// </summary>
        /// <param name="Ustawienia"></param>
        /// <param name="magazyn"></param>
        [STAThread]
        public Message MontazKompletowSpozaZamowien(Opcje.Linia Ustawienia, int magazyn)
        {
            // Without connection data no thread is started and a failed Message is returned at
            // once.
            if (!ConnectionInfo.Przekazano)
            {
                return new Message
                {
                    Result = false,
                    Msg = "Nie przekazano danych do połączenia"
                };
            }
            // Nothing in this method changes this value, so every queued RW and PW entry carries
            // SklepId -1.
            var dokumentSklepId = -1;

            // Carries the worker's Message back to the caller; because the thread is joined first,
            // reading Task.Result at the end does not wait.
            var tcs = new TaskCompletionSource<object>();
            var thr = new Thread(() =>
            {
                // Starts as success and is changed only when there is no connection or an
                // exception is caught.
                var msg = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty };
                InsERT.Navireo Navireo = null;
                try
                {
                    Navireo = SetConnection();
                    if (Navireo != null)
                    {
                        var listaKomponentow = new List<KompletLinia>();

                        //Wypełnienie listy komponentów do montażu magazynu 
                        using (var cmd = new SqlCommand(@"SELECT [st_TowId]
                          ,[st_MagId]
                          ,[st_Stan]
                          ,[st_StanMin]
                          ,[st_StanRez]
                          ,[st_StanMax]
                      FROM [dbo].[tw_Stan]
                      INNER JOIN [dbo].[tw__Towar] ON (tw_Rodzaj = 8 AND tw_Id = st_TowId)
                      WHERE st_StanRez > st_Stan AND st_MagId = @magazyn;", (SqlConnection)Conn))
                        {
                            // SqlClient requires commands on a connection with a pending local
                            // transaction to be enlisted in it, so every command here uses Trans.
                            cmd.Transaction = (SqlTransaction)Trans;
                            cmd.Parameters.AddWithValue("@magazyn", magazyn);
                            using (var dt = new DataTable())
                            {
                                using (var sda = new SqlDataAdapter(cmd))
                                {
                                    sda.Fill(dt);
                                    foreach (DataRow row in dt.Rows)
                                    {
                                        var stanMagazynowy = 0m;
                                        var stanRezerwacji = 0m;
                                        var idTowaru = 0L;

                                        // TryParse leaves 0 when a value cannot be parsed,
                                        // including DBNull, whose ToString is empty.
                                        decimal.TryParse(row["st_Stan"].ToString(), out stanMagazynowy);
                                        decimal.TryParse(row["st_StanRez"].ToString(), out stanRezerwacji);
                                        long.TryParse(row["st_TowId"].ToString(), out idTowaru);
                                        int.TryParse(row["st_MagId"].ToString(), out magazyn);

                                        // The quantity to assemble is the shortfall, e.g. reserved
                                        // 10 and stock 4 give Ilosc 6.
                                        var lp = new KompletLinia { Produkt = idTowaru, Ilosc = stanRezerwacji - stanMagazynowy };

                                        listaKomponentow.Add(lp);
                                    }
                                }
                            }

                        }

                        //Montaż komponentów
                        foreach (var element in listaKomponentow)
                        {
                            long idTowaru = element.Produkt;//tw_id
                            var typProduktu = 0;
                            //Ustalenie typu produktu
                            using (var cmd = new SqlCommand(@"SELECT [pro_Typ] FROM [ralrotro].[dbo].[produkty] WHERE [pro_ProduktId] = @produkt AND [pro_Sklep] = @sklep", (SqlConnection)Conn, (SqlTransaction)Trans))
                            {
                                cmd.Parameters.AddWithValue("@produkt", idTowaru);
                                cmd.Parameters.AddWithValue("@sklep", Ustawienia.IdUstawienia);
                                // If several rows match, the last pro_Typ wins; if none match,
                                // typProduktu stays 0.
                                var dr = cmd.ExecuteReader();
                                while (dr.Read())
                                {
                                    typProduktu = dr.GetInt32(0);
                                }
                                dr.Close();
                            }

                            // A product id that failed to parse stays 0, and that row is skipped.
                            if (idTowaru > 0)
                            {
                                //Jeżeli konwersja nie jest ustawiona na tylko komplety = (1)
                                if ((!Ustawienia.MontazKompletowPodKonfig) || typProduktu == 1)
                                {
                                    var towar = (Towar)Navireo.TowaryManager.Wczytaj(idTowaru);
                                    //jeżeli to komplet
                                    if (towar.Rodzaj == 8 && towar.Aktywny)
                                    {
                                        var czyDodac = true;
                                        var listaTowarow = new List<TowarDoRW>();
                                        //sprawdzenie czy komplet ma skłądniki i dla każdego składnika
                                        for (int skladnikIterator = 1; skladnikIterator <= towar.Skladniki.Liczba; skladnikIterator++)
                                        {
                                            //Ustawienia towaru dla rozchodu
                                            var plToProdukcji = new TowarDoRW();
                                            var skladnik = (TwSkladnik)towar.Skladniki.Wczytaj(skladnikIterator);
                                            // Per-set component quantity is scaled by the set
                                            // shortfall, e.g. 2 per set times 6 sets gives 12.
                                            plToProdukcji.Ilosc = skladnik.Ilosc * element.Ilosc;
                                            plToProdukcji.Towar = skladnik.TowarId;
                                            plToProdukcji.SklepId = dokumentSklepId;

                                            //Pobieranie stanu składnika oraz sumy ilości już przeznaczonych do rozchodu (montaż innych kompletów)
                                            var checkSklad = 0m;
                                            // Stock is read for Ustawienia.Magazyn, not for the
                                            // magazyn argument of the query above.
                                            checkSklad = CheckStan(skladnik.TowarId, Ustawienia.Magazyn, (SqlConnection)Conn, (SqlTransaction)Trans);

                                            // Quantities already queued for issue, by earlier sets
                                            // in this loop or before it, are counted so that two
                                            // sets sharing a component cannot both claim the same
                                            // stock.
                                            var iloscWRozchodzie = TowaryDoRW.Where(a => a.Towar == skladnik.TowarId).Sum(a => a.Ilosc);
                                            var skladnikTowar = (Towar)Navireo.TowaryManager.Wczytaj(skladnik.TowarId);
                                            // Example: stock 15, already queued 5, needed 12; 15 <
                                            // 17, so the whole set is dropped. An inactive
                                            // component drops it too.
                                            if (!skladnikTowar.Aktywny || (checkSklad < (plToProdukcji.Ilosc + iloscWRozchodzie)))
                                            {
                                                czyDodac = false;
                                                break;
                                            }

                                            listaTowarow.Add(plToProdukcji);
                                        }
                                        // All or nothing: component lines are queued only if every
                                        // component passed. A set with no components passes with
                                        // an empty list and still gets a PW line.
                                        if (czyDodac)
                                        {
                                            foreach (var a in listaTowarow)
                                            {
                                                TowaryDoRW.Enqueue(a);
                                            }
                                            // One receipt line per set, for the full shortfall
                                            // quantity.
                                            TowaryDoPW.Enqueue(new TowarDoPW { Ilosc = element.Ilosc, Towar = idTowaru, SklepId = dokumentSklepId });

                                        }
                                    }
                                }
                            }

                        }
                        // Releases the COM reference to the Navireo object once all sets have been
                        // processed.
                        Marshal.ReleaseComObject(Navireo);
                    }
                    else
                    {
                        msg.Result = false;
                        msg.Msg = "Brak połączenia z Subiekt GT (Sfera).";
                    }
                }
                catch (Exception e)
                {
                    msg.Result = false;
                    // The exception text is passed through SferaGT.GetError before it is returned.
                    msg.Msg = Connection.SferaGT.GetError(e.Message);
                }
                // Reached on every path after the try/catch, so the result is set exactly once.
                tcs.SetResult(msg);
            });
            // The thread must be set to STA before Start; the Navireo COM calls above run on this
            // thread.
            thr.SetApartmentState(ApartmentState.STA);
            // A foreground thread keeps the process alive until the Sfera work finishes.
            thr.IsBackground = false;
            thr.Start();
            // The caller blocks here until the worker ends.
            thr.Join();
            return (Message)tcs.Task.Result;
        }

        /// <summary>
        /// Obliczanie rotacji dla przekazanych linii dokumentu
        /// </summary>
        /// <param name="linie"></param>
        /// <param name="ustawienia"></param>
        /// <param name="ustawieniaDokument"></param>
        /// <returns></returns>
        public bool ObliczRotacje(List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument)
        {
            // Passes the same arguments straight to ObliczRotacjeWeryfikacja and returns its
            // result.
            return ObliczRotacjeWeryfikacja(linie, ustawienia, ustawieniaDokument);
        }
    }
}
