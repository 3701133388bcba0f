/*
 * Finds kits (product kind 8) in one warehouse whose reserved quantity exceeds stock, and queues
 * the component issues and kit receipts needed to assemble the shortfall. The work runs on a
 * dedicated STA thread that opens a Subiekt GT Sfera connection, reads stock through the shared
 * SQL connection and transaction, and hands its message back through a TaskCompletionSource while
 * the caller blocks on Join. Results go into the shared TowaryDoRW and TowaryDoPW queues, so
 * issues queued earlier reduce the stock available to later kits. Rotation calculation is exposed
 * by delegating to ObliczRotacjeWeryfikacja.
 */
using lormeVan.Set.Connection;
using InsERT;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace lormeVan.Set.Zamowienia {
  public partial class SubiektGT : IZamowienia, IDisposable {

    // magazyn - id magazynu którego dotyczą stany magazynowe ( jeden magazyn )
    [STAThread]
    public Faktury.Message MontazKompletowSpozaZamowien(Opcje.Linia Ustawienia, int magazyn) {

      if (!ConnectionInfo.Przekazano) {
        return new Faktury.Message { Result = false, Msg = "Nie przekazano danych do połączenia" };
      }
      // Nothing in this method changes this value, so every queued RW and PW entry carries -1 as
      // its SklepId.
      int dokumentSklepId = -1;
      var result = new TaskCompletionSource<object>();
      // The Sfera COM objects are created and used only inside this thread, which runs in a
      // single-threaded apartment.
      Thread thread = new Thread(() => {
        Faktury.Message msg = new Faktury.Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty };

        InsERT.Subiekt sfera = null;

        try {
          sfera = SetConnection();

          if (sfera != null) {
            var lista = new List<KompletLinia>();
            // Selects kit stock rows where reservations exceed stock, for example reserved 5
            // against stock 2.
            using (var query = new SqlCommand(@"SELECT [st_TowId]
                          ,[st_MagId]
                          ,[st_Stan]
                          ,[st_StanMin]
                          ,[st_StanRez]
                          ,[st_StanMax]
                      FROM [dbo].[tw_Stan]
                      INNER JOIN [dbo].[tw__Towar] ON (tw_Rodzaj = 8 AND tw_Id = st_TowId)
                      WHERE st_StanRez > st_Stan AND st_MagId = @magazyn;", (SqlConnection)Conn)) {
              query.Transaction = (SqlTransaction)Trans;
              query.Parameters.AddWithValue("@magazyn", magazyn);
              using (var dt = new DataTable()) {
                using (var adapter = new SqlDataAdapter(query)) {
                  adapter.Fill(dt);
                  foreach (DataRow item in dt.Rows) {
                    decimal stan = 0;
                    decimal stanrez = 0;
                    long produkt = 0;
                    decimal.TryParse(item["st_Stan"].ToString(), out stan);
                    decimal.TryParse(item["st_StanRez"].ToString(), out stanrez);
                    long.TryParse(item["st_TowId"].ToString(), out produkt);
                    int.TryParse(item["st_MagId"].ToString(), out magazyn);
                    KompletLinia komplet = new KompletLinia {
                      Produkt = produkt,
                      Ilosc = (stanrez - stan)
                    };

                    lista.Add(komplet);


                  }
                }
              }
            }

            foreach (var item in lista) {

              long produkt = item.Produkt;
              int pro_Typ = 0;

              // If several rows match, the last one read wins; if none match, pro_Typ stays 0.
              using (var query2 = new SqlCommand("SELECT [pro_Typ] FROM [ralrotro].[dbo].[produkty] WHERE [pro_ProduktId] = @produkt AND [pro_Sklep] = @sklep", (SqlConnection)Conn, (SqlTransaction)Trans)) {
                query2.Parameters.AddWithValue("@produkt", produkt);
                query2.Parameters.AddWithValue("@sklep", Ustawienia.IdUstawienia);
                var reader = query2.ExecuteReader();
                while (reader.Read()) {
                  pro_Typ = reader.GetInt32(0);
                }
                reader.Close();
              }

              if (produkt > 0) {
                // With MontazKompletowPodKonfig off, every kit passes; with it on, only products
                // whose pro_Typ is 1 pass.
                if (!Ustawienia.MontazKompletowPodKonfig || pro_Typ == 1) {

                  Towar towar = sfera.Towary.Wczytaj(produkt);
                  if (towar.Rodzaj == 8 && towar.Aktywny) {
                    var wszystkoOK = true;
                    var listaTMP = new List<TowarDoRW>();
                    // Sfera component collections are indexed from 1 up to Liczba inclusive.
                    for (int i = 1; i <= towar.Skladniki.Liczba; i++) {
                      TwSkladnik skladnik = towar.Skladniki.Wczytaj(i);
                      TowarDoRW tmp = new TowarDoRW();
                      tmp.Ilosc = skladnik.Ilosc * item.Ilosc;
                      tmp.Towar = skladnik.TowarId;
                      tmp.SklepId = dokumentSklepId;
                      decimal stanMagazynowy = CheckStan(skladnik.TowarId, magazyn, (SqlConnection)Conn, (SqlTransaction)Trans);
                      // Quantity of this component already queued for issue by earlier kits in
                      // this run.
                      decimal iloscDo = TowaryDoRW.Where(a => a.Towar == skladnik.TowarId).Sum(a => a.Ilosc);
                      Towar skladnikTw = sfera.Towary.Wczytaj(skladnik.TowarId);
                      // Example: component quantity 2 times shortfall 3 needs 6; with 4 already
                      // queued, stock must be at least 10, or an inactive component rejects the
                      // whole kit.
                      if (!skladnikTw.Aktywny || stanMagazynowy < (tmp.Ilosc + iloscDo)) {
                        wszystkoOK = false;
                        break;
                      }
                      listaTMP.Add(tmp);
                    }
                    // All-or-nothing: component issues and the kit receipt are queued only if
                    // every component passed, so no partial assembly is queued.
                    if (wszystkoOK) {
                      foreach (var item2 in listaTMP) {
                        TowaryDoRW.Enqueue(item2);
                      }

                      TowaryDoPW.Enqueue(new TowarDoPW { Ilosc = item.Ilosc, Towar = produkt, SklepId = dokumentSklepId });
                    }
                  }
                }
              }
            }

            System.Runtime.InteropServices.Marshal.ReleaseComObject(sfera);
          } else {
            msg.Result = false;
            msg.Msg = "Brak połączenia z Subiekt GT (Sfera).";
          }
        } catch (Exception ex) {
          msg.Result = false;
          // Any exception becomes a failed message with text from SferaGT.GetError instead of
          // propagating out of the thread.
          msg.Msg = SferaGT.GetError(ex.Message);
        }

        result.SetResult(msg);
      });
      thread.SetApartmentState(ApartmentState.STA);
      thread.IsBackground = false;
      thread.Start();
      // Join blocks the caller until the thread finishes, so the task result is already set when
      // read below.
      thread.Join();
      return (Faktury.Message)result.Task.Result;
    }

    /// <summary>
    /// Delegates to ObliczRotacjeWeryfikacja with the same arguments and returns its result.
    /// </summary>
    public bool ObliczRotacje(List<emo.SharedCode.webAPI.Order.Dokumenty.Linia> linie, Opcje.Linia ustawienia, Opcje.Dokument ustawieniaDokument) {
      return ObliczRotacjeWeryfikacja(linie, ustawienia, ustawieniaDokument);
    }
  }
}
