/*
 * Decides, for each order line, whether a kit product with no free stock can be assembled from its
 * components, and queues that assembly work. MontazKompletow resolves each line to a product id,
 * reads its shop-specific type from the produkty table, and loads the product through the Subiekt
 * COM object. It then checks the kit's free stock with GetQty and each component's stock with
 * CheckStan, counting amounts already queued. Accepted kits add their components to TowaryDoRW and
 * the kit itself to TowaryDoPW, queues shared with the rest of the class. All SQL runs on the
 * class's Conn and Trans, so both must be open before the call.
 */
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using lormeVan.Set.Connection;
using lormeVan.Set.Faktury;
using lormeVan.Set.Produkty;

namespace lormeVan.Set.Zamowienia
{
    public partial class SubiektGT : IZamowienia, IDisposable
    {
        /// <summary>
        /// Returns a product's free stock in one warehouse, computed as stock on hand minus
        /// reserved stock. It is read through an output parameter inside the current transaction,
        /// and any exception yields 0.
        /// </summary>
        private decimal GetQty(int towarId, int magazynId)
        {
            var qty = 0M;

            try
            {
                using (SqlCommand command = new SqlCommand(
                    "Select @Stan = st_Stan-st_StanRez from " + "tw_Stan Where  st_MagId = @MagazynId and st_TowId=@IdTowar",
                    (SqlConnection)Conn))
                {
                    command.CommandType = System.Data.CommandType.Text;
                    command.Transaction = (SqlTransaction)Trans;
                    command.Parameters.Add("@IdTowar", System.Data.SqlDbType.Int).Value = towarId;
                    command.Parameters.Add("@MagazynId", System.Data.SqlDbType.Int).Value = magazynId;
                    command.Parameters.Add("@Stan", System.Data.SqlDbType.Money);
                    // With InputOutput and a starting value of 0, the parameter stays 0 when no
                    // tw_Stan row matches, because the SELECT assignment then leaves the variable
                    // unchanged.
                    command.Parameters["@Stan"].Direction = System.Data.ParameterDirection.InputOutput;
                    command.Parameters["@Stan"].Value = 0;
                    command.ExecuteNonQuery();
                    // Parsing the ToString form makes a DBNull result fail the parse, and a failed
                    // TryParse sets qty to 0.
                    decimal.TryParse(command.Parameters["@Stan"].Value.ToString(), out qty);
                }
            }
            catch (Exception)
            {
            }

            return qty;
        }

        [STAThread]
        private Message MontazKompletow(List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> linie, Opcje.Linia Ustawienia, long dokumentSklepId, string guid)
        {
            // When kit assembly is switched off, no lines are examined and success is reported.
            if (Ustawienia.MontazKompletow)
            {
                if (!ConnectionInfo.Przekazano)
                {
                    return new Message { Msg = "Nie przekazano danych do połączenia", Result = false };
                }

                // Carries the worker thread's Message back to this thread. Join waits for the
                // thread first, so reading Task.Result below does not block.
                var TaskInvoker = new TaskCompletionSource<Message>();

                // The Subiekt COM work runs on a dedicated thread set to STA below, while this
                // method stays synchronous for its caller.
                Thread thread = new Thread(() =>
                {
                    Message msg = new Message
                    {
                        Msg = "OK",
                        Result = true,
                        Id = 0,
                        StackTrace = string.Empty
                    };

                    InsERT.Subiekt subiekt = null;

                    try
                    {
                        // A null connection skips all lines and reports a failed connection
                        // instead.
                        subiekt = SetConnection();

                        if (subiekt != null)
                        {
                            foreach (var linia in linie)
                            {
                                var isDeleted = false;
                                var variantDelete = string.Empty;

                                // Resolves the line to a product id; only ids above 0 are
                                // processed further.
                                var produktId = SzukajSymbolu(1, linia, Ustawienia, out isDeleted, out variantDelete);
                                var typ = 0;

                                // Reads the product type for this shop. If several rows match, the
                                // last one read wins; if none match, typ stays 0, which excludes
                                // the product when MontazKompletowPodKonfig is set.
                                using (var cmdKomplet = new SqlCommand("SELECT [pro_Typ] FROM [ralrotro].[dbo].[produkty] WHERE [pro_ProduktId] = @ProduktId AND [pro_Sklep] = @Sklep", (SqlConnection)Conn, (SqlTransaction)Trans))
                                {
                                    cmdKomplet.Parameters.AddWithValue("@ProduktId", produktId);
                                    cmdKomplet.Parameters.AddWithValue("@Sklep", Ustawienia.IdUstawienia);
                                    var reader = cmdKomplet.ExecuteReader();

                                    while (reader.Read())
                                    {
                                        typ = reader.GetInt32(0);
                                    }
                                    reader.Close();
                                }

                                if (produktId > 0)
                                {

                                    // With MontazKompletowPodKonfig on, only products whose type
                                    // is 1 go further; otherwise every resolved product does.
                                    if (!Ustawienia.MontazKompletowPodKonfig || typ == 1)
                                    {

                                        InsERT.Towar towarSubiekt = subiekt.Towary.Wczytaj(produktId);
                                        decimal stan = this.GetQty(towarSubiekt.Identyfikator,
                                            Ustawienia.Magazyn);


                                        // Only an active product whose Rodzaj is 8 and whose free
                                        // stock is zero or negative is assembled. Products still
                                        // in stock are left alone.
                                        if (
                                            towarSubiekt.Rodzaj == 8 &&
                                            towarSubiekt.Aktywny &&
                                            stan <= 0)
                                        {
                                            // Components are gathered in a local list first, so a
                                            // kit's components are queued all together or not at
                                            // all.
                                            var czyDostepne = true;
                                            var towaryDorw = new List<TowarDoRW>();

                                            // Skladniki is read with indices 1 through Liczba.
                                            for (var i = 1; i <= towarSubiekt.Skladniki.Liczba; i++)
                                            {
                                                InsERT.TwSkladnik skladnik = towarSubiekt.Skladniki.Wczytaj(i);

                                                // The component amount scales with the line, for
                                                // example 2 per kit on a line of 3 gives 6.
                                                var towarRw = new TowarDoRW
                                                {
                                                    Ilosc = skladnik.Ilosc * linia.Ilosc,
                                                    Towar = skladnik.TowarId,
                                                    Komplet = towarSubiekt.Identyfikator,
                                                    SklepId = dokumentSklepId,
                                                    Guid = guid
                                                };

                                                decimal s = CheckStan(skladnik.TowarId, Ustawienia.Magazyn, (SqlConnection)Conn, (SqlTransaction)Trans);
                                                // Adds what earlier lines already queued for the
                                                // same component. Example: 6 needed, 4 already
                                                // queued and CheckStan returning 9 gives 9 < 10, so
                                                // the kit is unavailable.
                                                var ilosc = TowaryDoRW
                                                    .Where(a => a.Towar == skladnik.TowarId)
                                                    .Sum(a => a.Ilosc);

                                                InsERT.Towar skladSubiekt = subiekt.Towary.Wczytaj(skladnik.TowarId);

                                                // An inactive component also blocks the kit, and the
                                                // first failing component ends the loop.
                                                if (!skladSubiekt.Aktywny || (s < towarRw.Ilosc + ilosc))
                                                {
                                                    czyDostepne = false;
                                                    break;
                                                }

                                                towaryDorw.Add(towarRw);
                                            }

                                            if (czyDostepne)
                                            {
                                                foreach (var item in towaryDorw)
                                                {
                                                    TowaryDoRW.Enqueue(item);
                                                }

                                                // The kit itself is queued with the line quantity,
                                                // to be produced from the components queued just
                                                // above.
                                                TowaryDoPW.Enqueue(new TowarDoPW()
                                                {
                                                    Ilosc = linia.Ilosc,
                                                    Towar = produktId,
                                                    SklepId = dokumentSklepId,
                                                    Guid = guid
                                                });
                                            }
                                        }
                                    }
                                }
                            }

                            Marshal.ReleaseComObject(subiekt);
                        }
                        else
                        {
                            msg.Result = false;
                            msg.Msg = "Brak połączenie z Subiekt GT (Sfera)";
                        }
                    }
                    catch (Exception e)
                    {
                        msg.Result = false;
                        // An exception stops processing of the remaining lines, while items queued
                        // for earlier lines stay queued. The exception text is passed through
                        // SferaGT.GetError into the result.
                        msg.Msg = SferaGT.GetError(e.Message);
                    }

                    // Reached after both the normal path and the caught-error path, so the Result
                    // read after Join has a value in those cases.
                    TaskInvoker.SetResult(msg);
                });

                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = false;
                thread.Start();
                thread.Join();

                return TaskInvoker.Task.Result;
            }
            else
            {
                return new Message
                {
                    Result = true,
                    Msg = "OK"
                };
            }
        }
    }
}
