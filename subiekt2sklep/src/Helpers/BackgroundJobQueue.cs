using System;
using System.Collections.Concurrent;
using System.Threading.Tasks;

namespace subiekt2sklep.Helpers
{
    /// <summary>
    /// Runs queued actions one at a time, in the order added, on a single long-lived thread.
    /// </summary>
    public static class BackgroundJobQueue
    {
        private static readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        
        static BackgroundJobQueue()
        {
            // Uruchamiamy niezależny background thread raz na start programu
            Task.Factory.StartNew(ProcessQueue, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Blocks while the queue is empty; the loop ends only if adding is completed, which
        /// nothing here does.
        /// </summary>
        private static void ProcessQueue()
        {
            foreach (var job in _queue.GetConsumingEnumerable())
            {
                try
                {
                    job();
                }
                catch (Exception)
                {
                    // Połykamy zewnętrzne wyjątki w wątku robót, aby kolejka nigdy nie padła
                }
            }
        }

        /// <summary>
        /// Never blocks, since the collection is unbounded; a job's exception is swallowed and
        /// never reaches the caller.
        /// </summary>
        public static void Enqueue(Action job)
        {
            _queue.Add(job);
        }
    }
}
