using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using Obrotro.Fma.Sdk.Dal;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Contains information and access-control logic for all databases accessed by an SDK (i.e. a context is normally
    /// associated with one SDK object which in turn is normally associated with one site). For services, (e.g. DDC), the
    /// services contain the information directly.
    /// It's not normally used directly by application code.
    /// </summary>
    public sealed class DalContext : IDisposable
    {
        private readonly Guid? _virtualSiteId;
        private readonly IFmaLog _log;
        /// <summary>
        /// Starts set, so database access is open until a suspend resets it; waiters block here
        /// while suspended.
        /// </summary>
        private readonly ManualResetEventSlim _dbAccessGate = new ManualResetEventSlim(true);
        /// <summary>
        /// Readers are active database accesses; suspend takes the write lock to wait for them to
        /// drain, and suspend/resume hold the upgradeable lock so only one of them runs at a time.
        /// </summary>
        private readonly ReaderWriterLockSlim _dbAccessLock;
        /// <summary>
        /// Outside a suspend, a thread that passes the read lock waits on the gate with no time
        /// limit.
        /// </summary>
        private static readonly TimeSpan NoAccessTimeout = Timeout.InfiniteTimeSpan;
        /// <summary>
        /// While suspended, a new access waits at most 60 seconds for resume before failing.
        /// </summary>
        private static readonly TimeSpan AccessTimeoutWhileSuspended = TimeSpan.FromSeconds(60);
        private TimeSpan _dbAccessTimeOut = NoAccessTimeout;
        private event EventHandler<DalDBAccessResumedEventArgs> _onDBAccessResumed;
        /// <summary>
        /// Counts handlers only to warn about probable leaks; it is not used to invoke them.
        /// </summary>
        private int _dbAccessResumedHandlers;
        private readonly object _dbAccessResumedEventLock = new object();
        private readonly object _suspendStateLock = new object();
        private DalSuspendState _suspendState;
        private DalSuspendResult _lastSuspendResult;
        private bool _disposed;

        internal event EventHandler<DalDBAccessResumedEventArgs> OnDBAccessResumed
        {
            add
            {
                lock (_dbAccessResumedEventLock)
                {
                    _onDBAccessResumed += value;
                    _dbAccessResumedHandlers++;
                    // Logs on every add once 10 or more handlers are registered, not just on the
                    // tenth.
                    if (_dbAccessResumedHandlers >= 10)
                    {
                        _log.TraceErr("Warning: {0} DB access resumed handlers registered", _dbAccessResumedHandlers);
                    }
                }
            }
            remove
            {
                lock (_dbAccessResumedEventLock)
                {
                    _onDBAccessResumed -= value;
                    // Decremented even if the handler was not registered, so the count can drift
                    // from the real list.
                    _dbAccessResumedHandlers--;
                }
            }
        }

        /// <summary>
        /// The current database access suspend state with the result of the last suspend operation.
        /// </summary>
        public (DalSuspendState state, DalSuspendResult result) SuspendState
        {
            // Read under the same lock as the setter so state and result are always seen as a
            // matching pair.
            get { lock (_suspendStateLock) return (_suspendState, _lastSuspendResult); }
            private set
            {
                lock (_suspendStateLock)
                {
                    _suspendState = value.state;
                    _lastSuspendResult = value.result;
                    _log.TraceMsg("SuspendState: {0}, last result: {1}", _suspendState, _lastSuspendResult);
                }
            }
        }

        private readonly IDictionary<string, DalDatabase> _dalDatabases = new Dictionary<string, DalDatabase>();

        /// <summary>
        /// If true, disables all retries on a database inside this DAL context
        /// </summary>
        public bool DisableAllRetries { get; set; }

        /// <summary>
        /// If true, disables usage of the read only replica
        /// </summary>
        public bool DisableReadOnlyReplicaUsage { get; set; }

        /// <summary>
        /// Creates a new DAL context. Normally only one context should be created to access a database connection pool.
        /// For any use except DDC initialization, use IServiceLocality::DalContext instead.
        /// Note that this constructor should rarely be used because DalContexts typically need to be shared across different SDK objects. 
        /// Moreover, using multiple DalContexts <em>for the same SDK object</em> will cause the DB connection pool to be exhausted. 
        /// </summary>
        /// <param name="virtualSiteId">The virtual site in which to create the DAL context - for use in Cloud Service</param>
        /// <param name="allowRecursiveDBAccess">Make this a recursion-friendly ReaderWriter Lock</param>
        public DalContext(Guid? virtualSiteId, bool allowRecursiveDBAccess = false)
        {
            _virtualSiteId = virtualSiteId;
            _log = DalRuntime.Log.WithPrefix("DalContext::");
            if (virtualSiteId != null)
            {
                _log = _log.WithVirtualSiteId(virtualSiteId.Value);
            }
            // With NoRecursion, a thread that calls BeginDBAccess twice without ending throws, so
            // nested DB access on one thread needs the recursive policy.
            _dbAccessLock = new ReaderWriterLockSlim(allowRecursiveDBAccess ? LockRecursionPolicy.SupportsRecursion : LockRecursionPolicy.NoRecursion);
        }

        /// <summary>
        /// Reference-counts DALs per database key; the first DAL for a key creates the DalDatabase
        /// and later ones share it.
        /// </summary>
        internal DalDatabase AddDal(string databaseKey, string dalName)
        {
            lock (_dalDatabases)
            {
                DalDatabase db;
                if (_dalDatabases.TryGetValue(databaseKey, out db))
                {
                    db.AddDal(dalName);
                }
                else
                {
                    db = new DalDatabase(_virtualSiteId, databaseKey, dalName);
                    _dalDatabases.Add(databaseKey, db);
                }
                return db;
            }
        }

        /// <summary>
        /// Drops the database entry once its last DAL is removed; the lock keeps add and remove
        /// consistent with the dictionary.
        /// </summary>
        internal void RemoveDal(DalDatabase db, string dalName)
        {
            lock (_dalDatabases)
            {
                if (db.RemoveDal(dalName))
                {
                    _dalDatabases.Remove(db.Key);
                }
            }
        }

        /// <summary>
        /// Allows SDK Database access to be harmlessly suspended by whatever application uses the SDK, e.g. to
        /// allow backup/restore to execute without interfering with Data Store updates.
        /// The caller calls ResumeDBAccess when it wants normal Database access to resume.
        /// Attempts to access DB from other threads while DB suspended are blocked until either DB is resumed or a timeout occurs.
        /// </summary>
        /// <param name="timeout">The maximum time to wait for process to complete</param>
        public void SuspendDBAccess(TimeSpan timeout)
        {
            SuspendDBAccess(timeout, null);
        }

        /// <summary>
        /// A wrapper around SuspendDBAccess that can be used as an asynchronous procedure call.
        /// It waits until the request has been accepted by a thread pool thread before returning.
        /// Useful when you need to ensure that the suspend request has been accepted (started executing), yet
        /// you don't need to wait for it to have completed. For example when suspending DB access during backup.
        /// Timeouts are the same as SuspendDBAccess().
        /// </summary>
        public void AsyncSuspendDBAccess(TimeSpan timeout)
        {
            _log.TraceMsg("AsyncSuspendDBAccess: Enqueue async database access suspend request, timeout {0}", timeout);
            // Private monitor object: the worker pulses it once the suspend has started so this
            // method can return.
            var caller = new Object();
            // The lock is taken before queuing, so the worker's pulse cannot arrive before
            // Monitor.Wait releases the lock and starts waiting.
            lock (caller)
            {
                ThreadPool.QueueUserWorkItem(callback =>
                    {
                        _log.TraceMsg(">>> AsyncSuspendDBAccess: Async request started");
                        try
                        {
                            try
                            {
                                SuspendDBAccess(timeout, caller);
                            }
                            finally
                            {
                                // Pulses again on any exit, so a suspend that fails before
                                // reaching its own pulse still releases the waiting caller.
                                ResumeCaller(caller);
                            }
                        }
                        catch (Exception e)
                        {
                            // Exceptions are logged rather than rethrown because nothing awaits
                            // this work item.
                            _log.TraceErr("AsyncSuspendDBAccess: SuspendDBAccess: Failed: {0}", e);
                        }
                        _log.TraceMsg("<<< AsyncSuspendDBAccess: Async request complete");
                    }
                );

                //  Don't wait forever for the async request to start; time out after a while.
                _log.TraceMsg("AsyncSuspendDBAccess: Waiting for async suspend to start...");
                // Returns after 30 seconds even if no thread pool thread has picked up the
                // request; the suspend may still run later.
                if (Monitor.Wait(caller, TimeSpan.FromSeconds(30)))
                {
                    _log.TraceMsg("AsyncSuspendDBAccess: Async suspend successfully requested");
                }
                else
                {
                    _log.TraceErr("AsyncSuspendDBAccess: Async suspend request did not respond");
                }
            }
        }

        /// <summary>
        /// Resumes any suspended database access and notifies any interested parties that access has resumed
        /// </summary>
        public void ResumeDBAccess()
        {
            _log.TraceMsg(">>> ResumeDBAccess: Resuming DB access");
            DoSuspendResumeAction(nameof(ResumeDBAccess), () =>
            {
                // Resuming when not suspended is a no-op that just reports Running.
                if (_dbAccessGate.IsSet)
                {
                    SuspendState = (DalSuspendState.Running, DalSuspendResult.OK);
                    _log.TraceMsg("<<< ResumeDBAccess: DB access not suspended, nothing to do");
                    return;
                }
                SuspendState = (DalSuspendState.Resuming, DalSuspendResult.OK);

                //  Notify registered handlers, then wake up anyone waiting for DB access to return
                _log.TraceMsg("ResumeDBAccess: Notify registered handlers");
                try
                {
                    EventHandler<DalDBAccessResumedEventArgs> onDBAccessResumed;
                    // Copies the delegate under the lock so handlers run outside it and concurrent
                    // add/remove cannot disturb the call.
                    lock (_dbAccessResumedEventLock)
                    {
                        onDBAccessResumed = _onDBAccessResumed;
                    }
                    if (onDBAccessResumed != null)
                    {
                        onDBAccessResumed(this, new DalDBAccessResumedEventArgs(DateTime.UtcNow));
                    }
                }
                catch (Exception e)
                {
                    // A failing handler must not stop the gate from being reopened below.
                    _log.TraceErr("ResumeDBAccess: Access resumed notification failed: {0}", e);
                }

                _log.TraceMsg("ResumeDBAccess: Resuming {0} waiting DB accesses", _dbAccessLock.CurrentReadCount);
                // Restores the unlimited wait before opening the gate, for accesses started after
                // resume.
                _dbAccessTimeOut = NoAccessTimeout;
                _dbAccessGate.Set();
                SuspendState = (DalSuspendState.Running, DalSuspendResult.OK);
                _log.TraceMsg("<<< ResumeDBAccess: Database access resumed");

            });
        }

        /// <summary>
        /// Allows a caller to join (and hence delay) any process suspending access e.g. for a backup and so will only return (release)
        /// immediately if DB operations are not currently suspended
        /// NOTE: DB Code *must* run preferably in a "using" block, so the lock is guaranteed to be released in failure situations.
        /// This allows "external" code to block suspend writer lock in critical situations and later release the reader lock.
        /// </summary>
        /// <returns>An object that should be disposed at the appropriate opportunity</returns>
        public IDisposable ExternalDBAccess()
        {
            // The returned object holds a read lock until disposed, which makes any suspend wait
            // for it or time out.
            return new DalExternalDBAccess(this);
        }

        private void SuspendDBAccess(TimeSpan timeout, object caller)
        {
            _log.TraceMsg(">>> SuspendDBAccess: Suspending database access, timeout {0}", timeout);
            DoSuspendResumeAction(nameof(SuspendDBAccess), () =>
            {
                // A second suspend while already suspended succeeds without doing anything.
                if (!_dbAccessGate.IsSet)
                {
                    SuspendState = (DalSuspendState.Suspended, DalSuspendResult.OK);
                    _log.TraceMsg("<<< SuspendDBAccess: DB access already suspended, nothing to do");
                    return;
                }
                SuspendState = (DalSuspendState.Suspending, DalSuspendResult.OK);
                // Block new DAL operations from commencing
                _log.TraceMsg("SuspendDBAccess: Waiting for {0} active DB accesses to complete", _dbAccessLock.CurrentReadCount);

                // Tells an async caller the suspend has started before the possibly long wait for
                // active accesses.
                ResumeCaller(caller);

                // Waits up to the timeout for all current readers to leave; on failure access
                // stays running and the caller gets a timeout exception.
                if (!_dbAccessLock.TryEnterWriteLock(timeout))
                {
                    SuspendState = (DalSuspendState.Running, DalSuspendResult.TimedOut);
                    _log.TraceErr("<<< SuspendDBAccess: Timeout expired before database quiesced");
                    throw new DalSuspendDBTimeoutException("Timeout expired before database quiesced");
                }

                _log.TraceMsg("SuspendDBAccess: Database access quiesced");
                try
                {
                    //  Clear the connection pools so we don't end up with stale SQL connections
                    SqlConnection.ClearAllPools();
                    _log.TraceMsg("SuspendDBAccess: Cleared all connection pools, suspending DB access...");
                    // The timeout is set before the gate is reset so accesses blocked at the gate
                    // use the 60-second limit.
                    _dbAccessTimeOut = AccessTimeoutWhileSuspended;
                    _dbAccessGate.Reset();
                    SuspendState = (DalSuspendState.Suspended, DalSuspendResult.OK);
                    _log.TraceMsg("<<< SuspendDBAccess: DB access suspended");
                }
                catch (Exception ex)
                {
                    SuspendState = (DalSuspendState.Running, DalSuspendResult.Failed);
                    _log.TraceErr("<<< SuspendDBAccess: DB access NOT suspended");
                    throw new DalDataStoreException("Failed to suspend DB access", ex);
                }
                finally
                {
                    // The write lock is held only while the gate closes; afterwards new readers
                    // get the read lock and block at the gate instead.
                    _dbAccessLock.ExitWriteLock();
                }
            });
        }

        private void DoSuspendResumeAction(string caller, Action action)
        {
            lock (_suspendStateLock)
            {
                // Zero wait: a second concurrent suspend or resume fails fast with Busy rather
                // than queueing.
                if (!_dbAccessLock.TryEnterUpgradeableReadLock(0))
                {
                    // Keeps the current state and records only that the request was rejected.
                    SuspendState = (_suspendState, DalSuspendResult.Busy);
                    _log.TraceErr("<<< {0}: Suspend/resume action already in progress", caller);
                    throw new DalSuspendResumeInProgressException("Suspend/resume action in progress");
                }
            }

            try
            {
                action();
            }
            finally
            {
                _dbAccessLock.ExitUpgradeableReadLock();
            }
        }

        private static void ResumeCaller(object caller)
        {
            if (caller != null)
            {
                lock (caller)
                {
                    Monitor.PulseAll(caller);
                }
            }
        }

        internal void BeginDBAccess()
        {
            if (_disposed)
            {
                throw new ObjectDisposedException(nameof(DalContext));
            }
            // Read lock first, then gate: a suspend waiting for the write lock therefore also
            // waits for this access to finish.
            _dbAccessLock.EnterReadLock();
            if (!_dbAccessGate.Wait(_dbAccessTimeOut))
            {
                // Releases the read lock on timeout, otherwise a later suspend could never get the
                // write lock.
                EndDBAccess();
                throw new DalDatabaseAccessSuspendedException("Timeout expired before access resumed");
            }
        }

        internal void EndDBAccess()
        {
            try
            {
                // Exit errors, such as ending without a matching begin, are logged and swallowed
                // so disposal paths do not throw.
                _dbAccessLock.ExitReadLock();
            }
            catch(Exception e)
            {
                _log.TraceErr("ERROR: EndDBAccess failed: {0}", e);
            }
        }

        /// <summary>
        /// Number of threads holding the read lock, which includes those blocked at the gate while
        /// suspended.
        /// </summary>
        internal int ActiveConnections => _dbAccessLock.CurrentReadCount;

        public void Dispose()
        {
            if (!_disposed)
            {
                // Not guarded against concurrent DB access; callers must have finished all
                // accesses before disposing.
                _dbAccessLock.Dispose();
                _dbAccessGate.Dispose();
                _disposed = true;
            }
        }
    }
}
