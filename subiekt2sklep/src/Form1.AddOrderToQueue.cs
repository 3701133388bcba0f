/*
 * Picks order IDs for one shop setting and document type from a work queue, after closing queue
 * entries whose order or document is already in the database. In a read-committed transaction it
 * marks matching open rows ended and reads the distinct recent, unblocked IDs between the two
 * close-out passes. A read-uncommitted pass then drops IDs already registered as processing.
 * Errors are logged and whatever IDs were gathered are returned, possibly none.
 */
using bralaVik.Helpers.New;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json;
using subiekt2sklep.model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Net.Http;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security.Cryptography;
using System.ServiceModel.Security;
using System.Transactions;
using System.Web.UI;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Xml.XPath;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Timer = System.Windows.Forms.Timer;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// Only queue rows whose State equals state exactly and whose Date falls within the last
        /// minutes minutes are candidates.
        /// </summary>
        public List<int> AddOrderToQueue(int ustawienieId, int typeDoc, string state, int minutes)
        {
            var asc = new { ustawienieId, typeDoc, state };

            List<int> orderIds = new List<int>();
            try
            {


                List<int> query = new List<int>();
                using (var db = new ralrotro(GetConnStr(ralrotroBD, 10)))
                {
                    // Zero removes the command timeout, so slow queries wait instead of failing.
                    db.Database.CommandTimeout = 0;
                    using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadCommitted }))
                    {

                        // Only orders and documents dated in the last 14 days can close a queue
                        // row; open rows for older ones stay open.
                        var uDate = DateTime.Now.AddDays(-14);

                        // Type 1 rows are matched to orders by the shop's order ID. All other
                        // types are matched to documents by their shop order ID.
                        var queryUpd = (from q in db.Queues
                                        join o in db.zamowienia.Where(z => z.lz_Sklep == asc.ustawienieId && z.lz_Data > uDate) on (long?)q.OrderID equals o.lz_IdSklepu
                                        where q.Setting == asc.ustawienieId
                                        where q.DocType == 1
                                        where q.Ended == false || q.Ended == null
                                        select new { queue = q, order = o }).ToList();

                        var queryUpdDoc = (from q in db.Queues
                                           join d in db.Documents.Where(x => x.doc_SklepId == asc.ustawienieId && x.dok_Date > uDate) on (long?)q.OrderID equals d.dok_ShopOrderID
                                           where q.Setting == asc.ustawienieId
                                           where q.DocType != 1
                                           where q.Ended == false || q.Ended == null
                                           select new { queue = q, order = d }).ToList();

                        if (queryUpd.Count > 0)
                        {
                            var toUpd = new List<queue>();
                            foreach (var item in queryUpd)
                            {
                                // Rows are stamped in memory and then written together by the
                                // single BulkUpdate call below.
                                item.queue.Ended = true;
                                item.queue.EndedDate = DateTime.Now;
                                toUpd.Add(item.queue);
                            }

                            db.BulkUpdate(toUpd);
                        }

                        // With minutes = 30 at 12:00, only rows dated after 11:30 qualify.
                        var rDate = DateTime.Now.AddMinutes(minutes * -1);
                        // This runs after the order-based close-out but before the document-based
                        // one. Rows the second pass is about to end can therefore still be
                        // selected here. Grouping on the ID yields each ID once.
                        query = (from q in db.Queues where q.Setting == asc.ustawienieId && q.Block == false && q.DocType == asc.typeDoc && q.State == asc.state where q.Date > rDate where q.Ended == null || q.Ended == false select q.OrderID)
                                    .GroupBy(g => g.Value)
                                    .Select(s => s.Key)
                                    .ToList();

                        if (queryUpdDoc.Count > 0)
                        {
                            var toUpd = new List<queue>();
                            foreach (var item in queryUpdDoc)
                            {
                                item.queue.Ended = true;
                                item.queue.EndedDate = DateTime.Now;
                                toUpd.Add(item.queue);
                            }

                            db.BulkUpdate(toUpd);
                        }

                        // Commits both bulk updates; without it, disposing the scope rolls them
                        // back.
                        scope.Complete();
                    }

                    using (var scope = new TransactionScope(TransactionScopeOption.Required, new TransactionOptions { IsolationLevel = System.Transactions.IsolationLevel.ReadUncommitted }))
                    {

                        if (query.Count > 0)
                        {
                            foreach (var item in query)
                            {
                                // One lookup per candidate for a processing record with the same
                                // setting, type and number.
                                var registered = (from q in db.Documents_Processing where q.proc_SklepId == asc.ustawienieId && q.proc_TypeId == asc.typeDoc && q.proc_NumberId == item select q).FirstOrDefault();
                                // An ID is kept only if it is unregistered and not already
                                // collected.
                                if ((registered == null) && (orderIds.Where(x => x == item).Count() == 0))
                                {
                                    // Zero and negative IDs are never returned.
                                    if (item > 0)
                                    {
                                        orderIds.Add(item);
                                    }

                                }
                            }
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // The list is declared outside the try, so IDs added before the failure are still
                // returned.
                evLog().WriteEntry($"AddOrderToQueue(): {ex.Message}", EventType.Error);
            }

            return orderIds;
        }

    }

}
