/*
 * Assembles product kits for a batch of newly added orders in Subiekt GT through the Sfera COM
 * interface. ZmontujKomplety saves an RW document from the queued RW items, then a PW document
 * from the queued PW items, keeping only items whose SklepId matches an order ID. It logs in
 * through SetConnection, which first finds the operator id over SQL using the connection string
 * built by SetSQLConnStr. The instance state it uses is ConnectionInfo, ErrMsg and the queues
 * TowaryDoRW and TowaryDoPW, which every call that reaches the document step either drains or
 * clears. If the PW cannot be saved, the RW already saved is deleted again.
 */
using InsERT;
                                 using System.Collections.Generic;
                                 using System.Data.SqlClient;
                                 using System.Linq;
                                 using System.Threading;
                                 using System.Threading.Tasks;
                                 using Message = lormeVan.Set.Faktury.Message;

namespace lormeVan.Set.Zamowienia
{
    public partial class Navireo : IZamowienia, System.IDisposable
    {
        [System.STAThread]
        public Message ZmontujKomplety(List<Order> zamDodane, int magazyn, string issueMethod)
        {
            // This is checked before any thread starts, so no login is attempted without
            // connection parameters.
            if (!ConnectionInfo.Przekazano)
            {
                return new Message
                { Msg = "Nie podano parametrów połączenia", Result = false };
            }

            // The COM work runs on its own STA thread. The TaskCompletionSource carries the
            // Message back out, and the Join at the end makes the call synchronous for the caller.
            TaskCompletionSource<Message> taskSource = new TaskCompletionSource<Message>();
            Thread invoiceThread = new Thread(() =>
            {
                // The message starts as success. Each failing step below sets Result to false and
                // replaces or appends to Msg.
                Message message = new Message { Msg = "OK", Result = true, Id = 0, StackTrace = string.Empty };

                InsERT.Navireo gt = null;
                try
                {
                    gt = SetConnection();

                    if (gt != null)
                    {
                        // The warehouse is set on the session before either document is added.
                        gt.MagazynId = magazyn;

                        // Both queues must hold at least one item whose SklepId matches an order
                        // ID. Otherwise neither document is made and both queues are emptied.
                        // Example: orders {5}, RW items {5, 7}, PW items {8}: PW has no match, so
                        // nothing is created.
                        if (TowaryDoRW.Where(a => zamDodane.Where(b => b.ID == a.SklepId).Count() > 0).Count() > 0 &&
                            TowaryDoPW.Where(a => zamDodane.Where(b => b.ID == a.SklepId).Count() > 0).Count() > 0)
                        {
                            int rwId = 0;
                            SuDokument rw = gt.SuDokumentyManager.DodajRW();
                            rw.Uwagi = "s2s - kompletacja";

                            string rwNr = string.Empty;
                            // The condition above guarantees this first Dequeue has an item. The
                            // loop drains the whole queue, and items for orders outside zamDodane
                            // are dropped, not kept. Example: SklepId 5 and 7 with order 5 leaves
                            // the queue empty and adds only the item for 5.
                            TowarDoRW twRW = TowaryDoRW.Dequeue();
                            try
                            {
                                do
                                {
                                    if (zamDodane.Where(a => a.ID == twRW.SklepId).Count() > 0)
                                    {
                                        rw.Pozycje.Dodaj(twRW.Towar).IloscJm = twRW.Ilosc;
                                    }

                                    twRW = TowaryDoRW.Count > 0 ? TowaryDoRW.Dequeue() : null;
                                }
                                while (twRW != null);

                                // The identifier and full number are read only after a successful
                                // save. If saving throws, rwId stays 0 and rwNr stays empty.
                                rw.Zapisz();

                                rwId = rw.Identyfikator;
                                rwNr = rw.NumerPelny;
                            }
                            catch (System.Exception ex)
                            {
                                message.Result = false;
                                message.Msg = "Montowanie kompletów. Błąd podczas tworzenia RW. Opis:" + ex.Message;
                            }

                            // The PW is attempted only after the RW was saved.
                            if (message.Result)
                            {
                                try
                                {
                                    SuDokument pw = gt.SuDokumentyManager.DodajPW();
                                    // The PW remark embeds the RW full number, which links the
                                    // pair.
                                    pw.Uwagi = string.Format("s2s - Kompletacja. Do: *{0}*", rwNr);

                                    // The PW queue is drained and filtered the same way as the RW
                                    // queue.
                                    TowarDoPW twPW = TowaryDoPW.Dequeue();
                                    do
                                    {
                                        if (zamDodane.Where(a => a.ID == twPW.SklepId).Count() > 0)
                                        {
                                            pw.Pozycje.Dodaj(twPW.Towar).IloscJm = twPW.Ilosc;
                                        }

                                        twPW = TowaryDoPW.Count > 0 ? TowaryDoPW.Dequeue() : null;
                                    }
                                    while (twPW != null);

                                    pw.Zapisz();
                                }
                                catch (System.Exception ex)
                                {
                                    message.Result = false;
                                    message.Msg = "Montowanie kompletów. Błąd podczas tworzenia PW. Opis:" + ex.Message;
                                }

                                // This undoes a failed PW by loading the saved RW by its
                                // identifier and deleting it. A failure to delete is appended to
                                // the PW error rather than replacing it.
                                if (!message.Result)
                                {
                                    try
                                    {
                                        var matchingRW = gt.SuDokumentyManager.WczytajDokument(rwId);
                                        matchingRW.Usun(false);
                                    }
                                    catch (System.Exception ex)
                                    {
                                        message.Msg += string.Format("Błąd przy usuwaniu dokumentu RW *{0}. Opis: {1}.", rwNr, ex.Message);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Clearing the queues keeps unmatched items from being picked up by a
                            // later call.
                            TowaryDoPW.Clear();
                            TowaryDoRW.Clear();
                        }

                        // The COM session is released after both the document path and the
                        // no-match path.
                        System.Runtime.InteropServices.Marshal.ReleaseComObject(gt);
                    }
                    else
                    {
                        // A fixed message is used here. The reason SetConnection wrote to ErrMsg
                        // is not copied into it.
                        message.Result = false;
                        message.Msg = "Brak połączenia z Subiekt GT (Sfera).";
                    }
                }
                catch (System.Exception ex)
                {
                    message.Result = false;
                    // Exceptions not caught by the inner blocks are turned into text by
                    // SferaGT.GetError.
                    message.Msg = Connection.SferaGT.GetError(ex.Message);
                }

                // Every path through the thread body reaches this single SetResult, so Task.Result
                // below returns at once after Join.
                taskSource.SetResult(message);
            });

            invoiceThread.SetApartmentState(ApartmentState.STA);
            invoiceThread.IsBackground = false;
            invoiceThread.Start();
            invoiceThread.Join();
            return taskSource.Task.Result;
        }

        /// <summary>
        /// Windows authentication uses integrated security; otherwise the SQL login name and
        /// password from ConnectionInfo are set. A ConnectTimeout of 0 makes opening the connection
        /// wait without a time limit.
        /// </summary>
        private string SetSQLConnStr(string dbName)
        {
            SqlConnectionStringBuilder connStrBuilder = new SqlConnectionStringBuilder();

            connStrBuilder.DataSource = this.ConnectionInfo.Server;
            connStrBuilder.PersistSecurityInfo = true;

            connStrBuilder.InitialCatalog = dbName;
            connStrBuilder.ApplicationName = "s2s";
            connStrBuilder.ConnectTimeout = 0;

            if (this.ConnectionInfo.IsWindowsAuthentication)
            {
                connStrBuilder.IntegratedSecurity = true;
            }
            else
            {
                connStrBuilder.IntegratedSecurity = false;
                connStrBuilder.UserID = this.ConnectionInfo.UserName;
                connStrBuilder.Password = this.ConnectionInfo.Password;
            }

            return connStrBuilder.ToString();
        }

        /// <summary>
        /// Login takes two steps: the operator id is resolved by Faktury.Navireo.GetUserId against
        /// the SQL database, then Zaloguj is called with that id. The method returns null and
        /// leaves the reason in ErrMsg when the user is not found (id &lt;= 0) or when any step
        /// throws.
        /// </summary>
        private InsERT.Navireo SetConnection()
        {
            InsERT.Navireo gt = null;

            try
            {
                int Operator = Faktury.Navireo.GetUserId(ConnectionInfo.AppUserName, SetSQLConnStr(ConnectionInfo.DatabaseName));
                if (Operator <= 0)
                {
                    ErrMsg = string.Format("Nie znaleziono użytkownika *{0}* w bazie danych.", ConnectionInfo.AppUserName);
                    return null;
                }

                gt = new InsERT.Navireo();
                gt.Zaloguj(this.ConnectionInfo.Server,
                    this.ConnectionInfo.IsWindowsAuthentication ? AutentykacjaEnum.gtaAutentykacjaWindows : AutentykacjaEnum.gtaAutentykacjaMieszana,
                    this.ConnectionInfo.UserName, this.ConnectionInfo.Password, this.ConnectionInfo.DatabaseName,
                    string.Empty, string.Empty, AutentykacjaEnum.gtaAutentykacjaMieszana, Operator, this.ConnectionInfo.AppPassword);

                if (gt != null)
                {
                    var con = gt.Wersja;
                    // The application window is hidden if it opened visible, so the session runs
                    // without showing it.
                    if (gt.Okno.Widoczne)
                    {
                        gt.Okno.Widoczne = false;
                    }

                    var ido = gt.Baza.Nazwa;
                }
            }
            catch (System.Exception ex)
            {
                ErrMsg = ex.Message;
                gt = null;
            }

            return gt;
        }
    }
}
