/*
 * Registers every WebAPI row flagged as needing registration and reports each outcome as a text
 * line. RunPendingInstalls loads the flagged rows from one ralrotro context, wraps that same
 * context in RalrotroWebApiStore, and hands the store and each row to
 * WebAPIInstaller.InstallSecondaryInstance. A static lock prevents overlapping runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using bralaVik.Helpers;
using emoToolKit.Helpers;
using subiekt2sklep.model;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Wykonywanie pending install B2B dla subiekt2sklep.
    /// </summary>
    public static class B2bSecondaryInstanceExecutor
    {
        /// <summary>
        /// Shared by all calls; taken with TryEnter, so a second caller never waits for it.
        /// </summary>
        private static readonly object _lock = new object();

        public static List<string> RunPendingInstalls(
            string connStrEmo,
            bralaVik.Helpers.EventLogHelper evLog,
            bool errorLogCmd)
        {
            var results = new List<string>();
            // If another run holds the lock, this returns an empty list at once, which looks the
            // same as having nothing pending.
            if (!System.Threading.Monitor.TryEnter(_lock))
                return results;

            try
            {
                using (var dc = new ralrotro(connStrEmo))
                {
                    // These are whole rows, loaded in full before any install
                    // starts, so installs that change rows through the store do not disturb this
                    // enumeration.
                    var pendingRows = dc.WebAPIs
                        .Where(a => a.web_NeedsRegistration == true)
                        .ToList();

                    // The early return still passes through finally, which releases the lock.
                    if (pendingRows.Count == 0)
                        return results;

                    var store = new RalrotroWebApiStore(dc);
                    foreach (WebAPI row in pendingRows)
                    {
                        ErrorService e = WebAPIInstaller.InstallSecondaryInstance(
                            store, row, evLog, errorLogCmd);
                        // One line per row, keyed by web_Id, e.g. "OK make_key id=7: ...";
                        // failures also carry e.App.
                        if (e.IsError)
                            results.Add($"FAIL make_key id={row.web_Id} app={e.App}: {e.ErrMsg}");
                        else
                            results.Add($"OK make_key id={row.web_Id}: {e.Msg}");
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception ends the loop; lines already added for earlier rows stay, followed
                // by this message.
                results.Add($"B2bSecondaryInstanceExecutor: {ex.Message}");
                // A logging failure is swallowed so the collected results are still returned.
                try
                {
                    evLog?.WriteEntry($"B2bSecondaryInstanceExecutor: {ex.Message}", bralaVik.Helpers.New.EventType.Error);
                }
                catch
                {
                }
            }
            finally
            {
                // Reached only after TryEnter succeeded, because the early return sits before the
                // try.
                System.Threading.Monitor.Exit(_lock);
            }

            return results;
        }
    }

    /// <summary>Implementacja <see cref="IWebApiStore"/> na bieżącej bazie ralrotro.</summary>
    public sealed class RalrotroWebApiStore : IWebApiStore
    {
        private readonly ralrotro _dc;

        public RalrotroWebApiStore(ralrotro dc)
        {
            _dc = dc ?? throw new ArgumentNullException(nameof(dc));
        }

        public int Insert(WebAPI row)
        {
            _dc.SingleInsert(row);
            // Returns web_Id as it stands on the row after SingleInsert.
            return row.web_Id;
        }

        public void Update(WebAPI row)
        {
            _dc.SingleUpdate(row);
        }

        public WebAPI FindById(int id)
        {
            return _dc.WebAPIs.FirstOrDefault(a => a.web_Id == id);
        }

        public WebAPI FindByApp(int app)
        {
            // With several rows sharing web_App, the first match is returned; with none, null.
            return _dc.WebAPIs.FirstOrDefault(a => a.web_App == app);
        }
    }
}
