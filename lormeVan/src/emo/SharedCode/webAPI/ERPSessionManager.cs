using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using InsERT.Moria.Sfera;

namespace emo.SharedCode.webAPI
{
    /// <summary>
    /// Process-local pool of ERP connections keyed by session id.
    ///
    /// A soft session holds a connection lease only for the active ERP call.
    ///
    /// Soft leases probe the connection first: when the object context was
    /// disposed (or another exception surfaces), the broken entry is removed
    /// and disposed, so the caller reconnects with a fresh connection.
    ///
    /// Leases are counted diagnostically, but they do not create a concurrency
    /// cap.
    /// </summary>
    public class ERPSessionManager
    {
        // sessionId -> opaque ERP connection object (InsERT.Moria.Sfera.Uchwyt)
        private readonly ConcurrentDictionary<string, object> _connections = new ConcurrentDictionary<string, object>();

        // diagnostics: leaseId -> sessionId
        private readonly ConcurrentDictionary<Guid, string> _activeLeases = new ConcurrentDictionary<Guid, string>();
        /// <summary>
        /// Counts every lease that was granted, soft or not, and is never decremented; read only
        /// through Interlocked so 64-bit reads stay atomic on 32-bit hosts.
        /// </summary>
        private long _totalLeaseRequests;

        public long TotalLeaseRequests
        {
            get { return Interlocked.Read(ref _totalLeaseRequests); }
        }

        /// <summary>
        /// Returns null when the session is unknown, since TryGetValue leaves the out value at its
        /// default.
        /// </summary>
        private object GetConnection(string sessionId)
        {
            object connection;
            _connections.TryGetValue(sessionId, out connection);
            return connection;
        }

        /// <summary>
        /// Returns a lease for the session pool. The lease never waits.
        /// Callers that create their own ERP object context must release the
        /// lease as soon as that operation finishes.
        /// </summary>
        public ConnectionLease UseConnection(string sessionId, out InsERT.Moria.Sfera.Uchwyt uchwyt)
        {
            // Cleared first, so every early return leaves the out value null.
            uchwyt = null;
            object connection = GetConnection(sessionId);
            if (connection == null) return null;
            // The pool stores plain objects; an entry that is not a Uchwyt yields no lease rather
            // than a cast exception.
            uchwyt = connection as InsERT.Moria.Sfera.Uchwyt;
            if (uchwyt == null) return null;

            // A fresh Guid makes a TryAdd collision practically impossible, but a failed add still
            // returns null and leaves the counter untouched.
            Guid leaseId = Guid.NewGuid();
            if (!_activeLeases.TryAdd(leaseId, sessionId))
            {
                return null;
            }
            // Incremented only after the lease is registered, so the counter never includes
            // refused leases.
            Interlocked.Increment(ref _totalLeaseRequests);
            return new ConnectionLease(this, leaseId);
        }

        /// <summary>
        /// Drops a connection that reported broken state and removes the
        /// session entry so the next request reconnects on a fresh connection.
        /// </summary>
        private void CloseBrokenConnection(string sessionId, InsERT.Moria.Sfera.Uchwyt uchwyt)
        {
            // The entry is removed before dispose, so no new lease can pick up the handle while it
            // is being torn down.
            object removed;
            _connections.TryRemove(sessionId, out removed);
            // Enumerating a ConcurrentDictionary while removing from it does not throw; leases
            // added during the loop may be missed.
            foreach (KeyValuePair<Guid, string> lease in _activeLeases)
            {
                if (lease.Value == sessionId)
                {
                    string removedSession;
                    _activeLeases.TryRemove(lease.Key, out removedSession);
                }
            }
            // Dispose failures are swallowed, because the entry is already gone and the caller is
            // told to reconnect either way.
            try { if (uchwyt != null) uchwyt.Dispose(); }
            catch { }
        }

        /// <summary>
        /// LeaseId null together with IsReconnect true tells the caller to open a new connection
        /// before retrying.
        /// </summary>
        public class SoftLeaseResult
        {
            public Guid? LeaseId { get; set; }
            public bool IsReconnect { get; set; }
        }

        /// <summary>
        /// Starts a short soft-session lease. Unlike <see cref="UseConnection"/>
        /// the result has no IDisposable to forget: the caller can hold only the
        /// lightweight lease id. Released by <see cref="EndSoftLease"/>.
        /// </summary>
        public SoftLeaseResult StartSoftLease(string sessionId)
        {
            SoftLeaseResult result = new SoftLeaseResult { LeaseId = null, IsReconnect = false };
            object connection = GetConnection(sessionId);
            InsERT.Moria.Sfera.Uchwyt uchwyt = connection as InsERT.Moria.Sfera.Uchwyt;
            // A missing session and an entry of the wrong type are both reported as a reconnect.
            if (uchwyt == null)
            {
                result.IsReconnect = true;
                return result;
            }

            // Cheap liveness probe: a disposed ObjectContext throws on access.
            try
            {
                // Any query that touches the object context will do; the result is discarded and
                // only the exception matters.
                uchwyt.Asortymenty().Dane.Pierwszy(a => a.Id > 0);
            }
            catch (ObjectDisposedException)
            {
                CloseBrokenConnection(sessionId, uchwyt);
                result.IsReconnect = true;
                return result;
            }
            catch (Exception ex)
            {
                // The message test has no effect on the outcome: every exception closes the
                // connection and asks for a reconnect.
                string msg = ex.Message ?? string.Empty;
                msg.IndexOf("The ObjectContext instance has been disposed", StringComparison.OrdinalIgnoreCase);
                CloseBrokenConnection(sessionId, uchwyt);
                result.IsReconnect = true;
                return result;
            }

            // The lease is registered only after the probe passes, so a broken handle never holds
            // a lease.
            Guid leaseId = Guid.NewGuid();
            if (!_activeLeases.TryAdd(leaseId, sessionId))
            {
                result.IsReconnect = true;
                return result;
            }
            Interlocked.Increment(ref _totalLeaseRequests);
            result.LeaseId = leaseId;
            return result;
        }

        /// <summary>Releases a soft-session lease by id. Returns false if the id was already closed or expired.</summary>
        public bool EndSoftLease(Guid leaseId)
        {
            // Returns false for an unknown id, including leases already dropped by
            // CloseBrokenConnection.
            string sessionId;
            return _activeLeases.TryRemove(leaseId, out sessionId);
        }

        /// <summary>
        /// Overwrites any existing entry for the session without disposing the old object.
        /// </summary>
        public void CreateConnection(string sessionId, object erpConn)
        {
            _connections[sessionId] = erpConn;
        }

        public bool HasConnection(string sessionId)
        {
            return _connections.ContainsKey(sessionId);
        }

        /// <summary>
        /// Removes the entry only; the connection object is not disposed, and leases for the
        /// session stay counted.
        /// </summary>
        public void ClearSession(string sessionId)
        {
            object removed;
            _connections.TryRemove(sessionId, out removed);
        }

        public int Count()
        {
            return _connections.Count;
        }

        public object GetRawConnection(string sessionId)
        {
            object connection;
            _connections.TryGetValue(sessionId, out connection);
            return connection;
        }

        /// <summary>Number of active leases across all sessions.</summary>
        public int ActiveLeaseCount
        {
            get { return _activeLeases.Count; }
        }

        public bool AnyInUse()
        {
            return !_activeLeases.IsEmpty;
        }

        /// <summary>
        /// Each figure is read separately, so the totals and the per-session counts can disagree
        /// under concurrent changes.
        /// </summary>
        public ErpSessionDiagnostics GetDiagnostics()
        {
            ErpSessionDiagnostics result = new ErpSessionDiagnostics
            {
                TotalConnections = _connections.Count,
                TotalActiveLeases = _activeLeases.Count,
                TotalLeaseRequests = TotalLeaseRequests,
                Sessions = new List<ErpSessionUsage>()
            };

            // Sessions with leases but no pool entry are left out of the list.
            foreach (KeyValuePair<string, object> pair in _connections)
            {
                string sessionId = pair.Key;
                int activeLeases = 0;
                // Cost is connections times leases; acceptable only while both stay small.
                foreach (KeyValuePair<Guid, string> lease in _activeLeases)
                {
                    if (lease.Value == sessionId)
                    {
                        activeLeases++;
                    }
                }
                // TotalActiveLeases on each entry is left at zero here.
                result.Sessions.Add(new ErpSessionUsage
                {
                    SessionId = sessionId,
                    ActiveLeases = activeLeases
                });
            }

            return result;
        }

        /// <summary>
        /// Ignores unknown ids, so releasing a lease twice or after a broken-connection cleanup
        /// does nothing.
        /// </summary>
        private void Release(Guid leaseId)
        {
            string sessionId;
            _activeLeases.TryRemove(leaseId, out sessionId);
        }

        /// <summary>
        /// Releases the lease used by one ERP operation. Dispose can safely be
        /// called more than once by call sites that use using blocks.
        /// </summary>
        public sealed class ConnectionLease : IDisposable
        {
            private readonly ERPSessionManager _manager;
            private readonly Guid _leaseId;
            private int _disposed;

            internal ConnectionLease(ERPSessionManager manager, Guid leaseId)
            {
                _manager = manager;
                _leaseId = leaseId;
            }

            public void Dispose()
            {
                // Exchange makes sure only the first Dispose, from any thread, reaches Release.
                if (Interlocked.Exchange(ref _disposed, 1) == 0)
                {
                    _manager.Release(_leaseId);
                }
            }
        }
    }

    /// <summary>
    /// A snapshot built by GetDiagnostics; Sessions stays null unless it is assigned.
    /// </summary>
    public class ErpSessionDiagnostics
    {
        public int TotalConnections { get; set; }
        public int TotalActiveLeases { get; set; }
        public long TotalLeaseRequests { get; set; }
        public List<ErpSessionUsage> Sessions { get; set; }
    }

    public class ErpSessionUsage
    {
        public string SessionId { get; set; }
        public int ActiveLeases { get; set; }
        public int TotalActiveLeases { get; set; }
    }
}
