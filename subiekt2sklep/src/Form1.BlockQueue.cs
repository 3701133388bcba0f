/*
 * Counts how often each order has been queued for a document type and state, and blocks orders
 * that go over a limit. BlockQueue deletes rows older than one day for the setting, counts each
 * given order's remaining rows, records one new row per order and returns the orders allowed
 * through. GetBlockBSW reads back the orders still marked blocked and never unlocked within a
 * recent window. Both methods use the same queue table keyed by setting, document type and state,
 * and they log errors instead of throwing them.
 */
using allegro_api;
using bralaVik.Helpers;
using bralaVik.Helpers.New;
using lormeVan.Set;
using lormeVan.Set.Magazyny;
using lormeVan.Set.Zamowienia;
using HtmlAgilityPack;
using Microsoft.Win32.TaskScheduler;
using Newtonsoft.Json.Linq;
using subiekt2sklep.model;
using subiekt2sklep.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.Remoting.Messaging;
using System.Transactions;
using System.Windows.Forms;
using Telerik.Data.Core;
using Telerik.WinControls;
using Z.EntityFramework.Extensions;
using System.Data.Entity;
using Telerik.WinControls.Data;
using Newtonsoft.Json;

namespace subiekt2sklep
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Returns each blocked order id once. If the query fails, it logs the error and returns an
        /// empty list.
        /// </summary>
        public List<int> GetBlockBSW(int ustawienieId, int typeDoc, string state, int days)
        {
            List<int> blockedOrders = new List<int>();
            try
            {
                using (var conn = new model.ralrotro(GetConnStr(ralrotroBD, 10)))
                {
                    // A timeout of zero lets the query run without a time limit.
                    conn.Database.CommandTimeout = 0;
                    // With days = 7, only rows dated within the last seven days count as blocked.
                    DateTime rDate = DateTime.Now.AddDays(-1 * days);

                    List<queue> queues = conn.Queues.Where(x => x.Setting == ustawienieId && x.Block == true && x.DocType == typeDoc &&
                    x.State == state && x.Date > rDate && x.UnlockDate == null).ToList();

                    if (queues.Count > 0)
                    {
                        foreach (var item in queues)
                        {
                            // Skips ids that are already collected, null or not positive, so the
                            // result holds no duplicates and no placeholder ids.
                            if (blockedOrders.Where(x => x == item.OrderID).Count() == 0 && item.OrderID != null && item.OrderID > 0)
                            {
                                blockedOrders.Add((int)item.OrderID);
                            }
                        }
                    }
                }
                
            }
            catch (Exception ex)
            {
                evLog().WriteEntry("Subiekt2sklep:007 " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }

            return blockedOrders;
        }

        /// <summary>
        /// Returns the orders that may be processed. An order that goes over quantityToBlock while
        /// block is true gets a blocked row and is left out of the result.
        /// </summary>
        public List<int> BlockQueue(List<int> ordersId, int setting, int typeBSW, string state, int quantityToBlock, bool block)
        {
            List<int> blockedOrders = new List<int>();
            try
            {
                using (var conn = new model.ralrotro(GetConnStr(ralrotroBD, 10)))
                {
                    conn.Database.CommandTimeout = 0;
                    DateTime rDate = DateTime.Now.AddDays(-1);

                    // This prunes rows for every document type and state of the setting, not only
                    // typeBSW. Rows left after this step count attempts made within the last day.
                    var recordsToDelete = conn.Queues.Where(x => x.Setting == setting && x.Date < rDate).ToList();
                    conn.BulkDelete(recordsToDelete);

                    // These rows are loaded once, before the loop. If ordersId contains an order
                    // twice, both copies are checked against the same counts, and each copy adds a
                    // row and a result entry.
                    List<queue> queues = conn.Queues.Where(x => x.Setting == setting && x.DocType == typeBSW &&
                    x.State == state).ToList();

                    List<queue> Results = new List<queue>();

                    var transientEvents = lormeVan.Set.Zamowienia.ImportDokumentu.Events.Where(xEvents =>
                    !xEvents.RemoveQueue).Select(xEvents => xEvents.Id).ToList();

                    foreach (var o in ordersId)
                    {
                        var queueResult = queues.Where(x => x.OrderID == o).ToList();
                        // Every call adds a row for each order, so the count grows. With
                        // quantityToBlock = 3, an order with 3 rows passes and gets a fourth row.
                        // On the next call, 4 > 3 takes this branch.
                        if (queueResult != null && queueResult.Count > quantityToBlock)
                        {
                            if (block)
                            {
                                // Adds no second blocked row for an order that already has one.
                                // Either way, the order is left out of the result.
                                if (!queueResult.Any(x => x.Block == true))
                                {
                                    Results.Add(new queue
                                    {
                                        Date = DateTime.Now,
                                        DocType = typeBSW,
                                        OrderID = o,
                                        Setting = setting,
                                        State = state,
                                        Block = true,
                                        Ended = false
                                    });
                                }
                            }
                            else
                            {
                                // When block is false, an order over the limit is still returned
                                // and recorded as unblocked.
                                blockedOrders.Add(o);
                                Results.Add(new queue
                                {
                                    Date = DateTime.Now,
                                    DocType = typeBSW,
                                    OrderID = o,
                                    Setting = setting,
                                    State = state,
                                    Block = false,
                                    Ended = false
                                });
                            }
                        }
                        else
                        {
                            blockedOrders.Add(o);
                            Results.Add(new queue
                            {
                                Date = DateTime.Now,
                                DocType = typeBSW,
                                OrderID = o,
                                Setting = setting,
                                State = state,
                                Block = false,
                                Ended = false
                            });
                        }
                    }
                    // The result list is filled before this insert runs. If the insert throws, the
                    // error is logged and the already filled list is still returned.
                    if (Results.Count > 0)
                    {
                        conn.BulkInsert(Results);
                    }
                }
            }
            catch (Exception ex)
            {
                evLog().WriteEntry("Subiekt2sklep:009 " + ex.Message, bralaVik.Helpers.New.EventType.Error);
            }

            return blockedOrders;
        }
    }
}
