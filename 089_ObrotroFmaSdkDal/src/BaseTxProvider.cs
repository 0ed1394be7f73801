using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Caching;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Xaxd.DistributedTracing;
using Microsoft.Win32;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Base class for database providers
    /// <para>
    /// Sub-classes must provide implementations of protected abstract methods
    /// </para>
    /// </summary>
    internal abstract class BaseTxProvider : ICdsTxProvider, IDisposable
    {
        /// <summary>
        /// Success ends the Execute loop. Retry draws on the retry count. The other three values
        /// restart it and are bounded by the connectivity-loss deadline.
        /// </summary>
        private enum BatchStatus
        {
            Success = 0,
            Retry,
            ConnectivityLoss,
            ResourceLimitReached,
            ConnectionPoolTimeout,
        }
        // Public interface of DataAccess

        /// <summary>
        /// Sub-classes recognize a stored procedure name by a well-known prefix
        /// </summary>
        public string StoredProcedureNamePrefix { get; }

        /// <summary>
        /// Sub-classes compose their parameter tokens using the well-known format
        /// </summary>
        public string ParameterFormat { get; }

        /// <summary>
        /// Location and identity of the database as provided in connection string
        /// </summary>
        public DalDatabase Database { get; }

        public string ConnectionString { get; }

        /// <summary>
        /// Prepares and opens a database connection
        /// </summary>
        public DbConnection CreateConnection(CdsTxOptions txOptions)
        {
            // Only connection creation is refused after disposal.
            if (_disposed)
            {
                throw new ObjectDisposedException("TxProvider");
            }

            DbConnection conn = _dbProvider.CreateConnection();

            conn.ConnectionString = ConnectionString;

            Open(conn, txOptions.HasFlag(CdsTxOptions.ReadOnly));

            string thisDataSource = conn.DataSource;

            // The data source is logged only when it differs from the last connection's, so
            // repeated connections to one server stay quiet.
            if (thisDataSource != _prevDataSource)
            {
                _prevDataSource = thisDataSource;

                _log.TraceMsg("Data source is now {0} {1} @ {2} ({3})", _providerName, conn.ServerVersion, thisDataSource, conn.Database);
            }

            return conn;
        }

        /// <summary>
        /// Runs the transaction body on a transaction and commits it, retrying as necessary.
        /// </summary>
        /// <param name="txName">A unique name for the transaction being run</param>
        /// <param name="txAction">An action to be run in the transaction's context and which will commit the transaction</param>
        public void Execute(string txName, CdsTxAction txAction)
        {
            Execute(txName, CdsTxOptions.None, txAction, default(CancellationToken));
        }

        /// <summary>
        /// Runs the transaction body on a transaction and commits it, retrying as necessary.
        /// </summary>
        /// <param name="txName">A unique name for the transaction being run</param>
        /// <param name="txOptions">Options tht characterize the transaction</param>
        /// <param name="txAction">An action to be run in the transaction's context and which will commit the transaction</param>
        /// <param name="cancellationToken">A token from Service Framework to cancel async operation</param>
        public void Execute(string txName, CdsTxOptions txOptions, CdsTxAction txAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            int retryNumber = 0;
            DateTime? failureDeadline = null;
            Exception originalException = null;

            // InTx is static and thread-static. Any Execute already running on this thread blocks
            // another one, whichever provider instance runs it. Continuations on another thread
            // are not seen.
            if (InTx)
            {
                throw new InvalidOperationException("BaseTxProvider: nested Execute() call");
            }

            // The forced failure is checked once per Execute, before any attempt. It does not
            // change the connectivity state.
            if (ForcedDalFailureIfConfigured())
            {
                throw new DalDataStoreException("Database call forced to fail");
            }

            // A token passed by the caller wins. With none, the ambient region token is used for
            // both the cancellation checks and the retry delays.
            cancellationToken = cancellationToken != CancellationToken.None ? 
                cancellationToken : DalRuntime.CancellationRegionToken.Value;

            BatchStatus batchStatus;
            do
            {
                // Some operations should not be performed when DB has failed
                // (e.g. reaper transaction trying to close a window that has been left indefinitely
                // open and was found in the DB after an MCS delay, which thinks the window is still
                // indefinitely open because it missed the close trigger(s))
                if (txOptions.HasFlag(CdsTxOptions.OkForReaperDeferral))
                {
                    // This runs before every attempt, so a retry can be cut short by a deferral
                    // that starts while the run is retrying.
                    CheckReaperActionNotDeferred(txName);
                }

                cancellationToken.ThrowIfCancellationRequested();

                try
                {
                    InTx = true;

                    // "using" block ensures pending transaction (if any) is always rolled back
                    using (CdsTx cdsTransaction = new CdsTx(txName, txOptions, this, _dalContext, _log, _splunkLog))
                    {
                        batchStatus = RunBatch(cdsTransaction, txAction, txName, retryNumber, ref originalException);
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions that escape RunBatch reach here. Retried failures have
                    // already updated connectivity inside RunBatch.
                    ProcessException(txName, ex);

                    throw;
                }
                finally
                {
                    // The flag is cleared even when RunBatch throws, so a later Execute on this
                    // thread is not refused as nested.
                    InTx = false;
                }

                switch (batchStatus)
                {
                    case BatchStatus.Success:
                        // When an external all-clear source is attached, success does not mark
                        // connectivity OK here. That source's callback does it instead.
                        if (ExternalAllClear == null)
                        {
                            NoteConnectivity(DalConnectivity.OK);
                        }
                        break;

                    case BatchStatus.ConnectivityLoss:
                    case BatchStatus.ResourceLimitReached:
                    case BatchStatus.ConnectionPoolTimeout:
                        // Connectivity, resource-limit and pool-timeout failures don't use up the
                        // ordinary retry budget. Only failureDeadline bounds them, and it is never
                        // reset within one Execute call.
                        retryNumber = 0;

                        bool skipDelayIfCountingDown = false;

                        if (failureDeadline == null)
                        {
                            // The deadline is measured from the first connectivity-type failure
                            // and leaves one retry delay in hand. With _maxConnectivityLossSecs =
                            // 60 and a 10 s delay it falls 50 s from now, so the last delayed
                            // retry begins about 60 s after the first failure.
                            failureDeadline = DateTime.UtcNow + TimeSpan.FromSeconds(_maxConnectivityLossSecs - ConnectivityLossRetryDelaySecs(batchStatus));

                            // This applies only to the first failure of the run, because
                            // failureDeadline is still null then. Later connectivity losses always
                            // wait.
                            if (batchStatus == BatchStatus.ConnectivityLoss && _isOnPrem)
                            {
                                // On-prem DB may suffer frequent transient connectivity losses, breaking
                                // Blade communication with Controller. Let's not wait before the first retry
                                // so that we mostly incur no delay.
                                skipDelayIfCountingDown = true;
                            }
                        }
                        else if (DateTime.UtcNow > failureDeadline)
                        {
                            // Past the deadline, this makes the next attempt's failure throw in
                            // RunBatch (retryNumber >= _maxRetries) instead of returning a status.
                            // One more delayed attempt is still made.
                            retryNumber = _maxRetries;
                        }

                        if (!skipDelayIfCountingDown)
                        {
                            DelayBeforeTxRetry(batchStatus, cancellationToken);
                        }

                        _log.TraceMsg("Transaction retry ({0}): {1} ... deadline {2}",
                                batchStatus == BatchStatus.ResourceLimitReached ? "resource limit" :
                                batchStatus == BatchStatus.ConnectionPoolTimeout ? "connection pool timeout" :
                                "connectivity problem",
                            txName, failureDeadline);

                        break;

                    case BatchStatus.Retry:
                        DelayBeforeTxRetry(batchStatus, cancellationToken);

                        ++retryNumber;

                        _log.TraceMsg("Transaction retry (#{0} of {1}): {2} ...", retryNumber, _maxRetries, txName);
                        break;
                }
            } while (batchStatus != BatchStatus.Success);
        }

        public Task ExecuteAsync(string txName, CdsTxActionAsync txAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            return ExecuteAsync(txName, CdsTxOptions.None, txAction, cancellationToken);
        }

        /// <summary>
        /// Runs Execute on a pool thread, waiting there for each attempt of the async body, so
        /// retries, rollback and connectivity tracking are the same as for Execute.
        /// </summary>
        public Task ExecuteAsync(string txName, CdsTxOptions txOptions, CdsTxActionAsync txAction, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Task.Run(() => Execute(txName, txOptions, tx => txAction(tx).GetAwaiter().GetResult(), cancellationToken), cancellationToken);
        }

        /// <summary>
        /// This records connectivity for failures that escape Execute. Connection failures mark
        /// Failed, authentication or missing-database errors mark Rejected, and any other error
        /// marks OK unless an external all-clear source is attached.
        /// </summary>
        private void ProcessException(string txName, Exception ex)
        {
            // cSpell:ignore Decrypt
            if (ex is DalConnectionFailedException)
            {
                PerfMon.NoteFailedTx();
                NoteConnectivity(DalConnectivity.Failed, ex.InnerException);
            }
            else if (ex is DalAuthenticationException || ex is DalDatabaseNotFoundException)
            {
                // Password decryption keys aren't set, or are wrong - cannot handshake with database
                PerfMon.NoteFailedTx();
                NoteConnectivity(DalConnectivity.Rejected, ex.InnerException);
            }
            else if (ExternalAllClear == null)
            {
                NoteConnectivity(DalConnectivity.OK);
            }

            _log.TraceErr("ERROR: Transaction {0} failed: {1}", txName, GetExceptionDetails(ex));
        }

        private BatchStatus RunBatch(CdsTx tx, CdsTxAction txAction, string txName, int retryNumber,
            ref Exception originalException)
        {
            // The throw happens inside Execute's try, so ProcessException notes Failed again and
            // the transaction is not retried.
            if (DalRuntime.ForceDatabaseFailure)
            {
                _log.TraceMsg("ForceDatabaseFailure is set, so fail");
                tx.Rollback();
                // Make sure connectivity being NOT OK is recorded
                NoteConnectivity(DalConnectivity.Failed);
                throw new DalConnectionFailedException(null, tx);
            }

            try
            {
                txAction(tx);

                tx.Commit();

                return BatchStatus.Success;
            }
            catch (Exception ex)
            {
                _log.TraceMsg("Warning: Rollback transaction {0}: {1}", txName, GetExceptionDetails(ex));
                Activity.Current?.RecordException(ex);
                // Rollback happens before the error is classified, so every path below, thrown or
                // retried, leaves no pending work.
                tx.Rollback();

                BatchStatus batchStatus = BatchStatus.Retry;
                bool handled = false;

                // If the tx has been tagged 'RegisterDb = off', we don't care that the DB says it already has the data
                if (ex is DalDuplicateRecordException)
                {
                    if (!tx.IsSet(CdsTxOptions.RegisterDb))
                    {
                        // Don't dress-up the exception, rethrow original (more specific context)
                        throw;
                    }
                }
                else
                {
                    // A command execution timeout is never retried, whatever the retry settings.
                    if (ex is DalSdkQueryExecutionTimeoutException)
                    {
                        // Retrying the transaction could potentially exacerbate the Performance issue.
                        // So exit without retrying .
                        throw;
                    }

                    DBErrorType dbErrorType = GetExceptionCategory(ex);

                    switch (dbErrorType)
                    {
                        case DBErrorType.ConnectionFailed:
                        case DBErrorType.ResourceLimitReached:
                        case DBErrorType.ConnectionPoolTimeout:
                            // If _withstandConnectivityLoss is false, batchStatus stays Retry. The
                            // failure then counts against _maxRetries with the short random delay
                            // and does not use the deadline.
                            NoteConnectivity(DalConnectivity.PendingFailure, ex);

                            // Once the error is wrapped, ex no longer refers to the caught
                            // instance, so handled is set to skip the rethrow comparison below.
                            ex = new DalConnectionFailedException(ex, tx);
                            handled = true;

                            if (_withstandConnectivityLoss)
                            {
                                batchStatus =
                                    dbErrorType == DBErrorType.ResourceLimitReached
                                        ? BatchStatus.ResourceLimitReached
                                        : dbErrorType == DBErrorType.ConnectionPoolTimeout
                                            ? BatchStatus.ConnectionPoolTimeout
                                            : BatchStatus.ConnectivityLoss;
                            }

                            break;

                        case DBErrorType.AuthenticationFailed:
                            throw new DalAuthenticationException(ex, tx);

                        case DBErrorType.DatabaseNotFound:
                            throw new DalDatabaseNotFoundException(ex, tx);

                        case DBErrorType.ProcedureNotFound:
                            throw new DalProcedureNotFoundException(ex, tx);

                        case DBErrorType.PermissionDenied:
                            throw new DalPermissionDeniedException(ex, tx);

                        case DBErrorType.ConstraintViolation:
                            throw new DalConstraintViolationException(ex, tx);

                        case DBErrorType.DuplicateRecord:
                            ex = new DalDuplicateRecordException(txName, ex);

                            if (!tx.IsSet(CdsTxOptions.RegisterDb))
                            {
                                // We don't care whether we get the winning write or lost the race, the result is the same
                                // We're not going to retry, so rebuild a better exception
                                throw ex;
                            }

                            handled = true;
                            break;

                        case DBErrorType.GeneralDatabaseError:
                            Exception newEx =
                                new DalDataStoreException("General database error: " + ex.Message, ex, tx);

                            // Check whether any further error processing should be done
                            if (!CanRetryAfterException(tx, ex))
                            {
                                // Throw new exception as updated above
                                throw newEx;
                            }
                            handled = true;
                            ex = newEx;

                            break;

                        default:
                            if (!CanRetryAfterException(tx, ex))
                            {
                                throw;
                            }
                            break;
                    }
                }

                // originalException is passed by ref from Execute, so it keeps the first failure
                // across all attempts of one Execute call.
                if (originalException == null)
                {
                    originalException = ex;
                }

                // N.B. first retry has retryNumber == 0, so retry only if less than max
                if (retryNumber >= _maxRetries || _dalContext.DisableAllRetries)
                {
                    // If we get an error on the very first retry which is different from the one in the first attempt,
                    // then rebuild the exception so that it doesn't look like it's coming from a later retry
                    if (!handled)
                    {
                        // An unhandled error that matches the first failure (same instance, or
                        // same type and message) is rethrown as is. In every other case, including
                        // wrapped (handled) errors, the first failure of the run is what the
                        // caller sees.
                        if ((ReferenceEquals(ex, originalException))
                            || (ex.GetType() == originalException.GetType() && ex.Message == originalException.Message))
                        {
                            throw;
                        }
                    }

                    throw originalException;
                }

                return batchStatus;
            }
        }

        private int ConnectivityLossRetryDelaySecs(BatchStatus batchStatus)
        {
            return batchStatus == BatchStatus.ResourceLimitReached
                ? _resourceLimitRetryDelaySecs
                : batchStatus == BatchStatus.ConnectionPoolTimeout
                    ? _resourceLimitRetryDelaySecs // We don't need a different setting for this
                    : _connectivityRetryDelaySecs;
        }

        private readonly Random _randDelay = new Random();
        private bool _disposed;
        private const string ConfigRegKeyPath = @"SOFTWARE\Obrotro\Config";
        private const string DalErrorRateCacheKey = "Obrotro.Fma.Sdk.Dal.DalErrorRate";

        // Define cache lifetime as 1 minute.
        private const int CacheLifetimeInMinutes = 1;
        private static readonly Random Random = new Random();
        private static readonly object RandomGenLock = new object();

        private void DelayBeforeTxRetry(BatchStatus batchStatus, CancellationToken cancellationToken)
        {
            Delay(GetRetryDelayInMs(batchStatus), cancellationToken);
        }

        private int GetRetryDelayInMs(BatchStatus batchStatus)
        {
            if (batchStatus == BatchStatus.Retry)
            {
                int randDelay;

                lock (_randDelay)
                {
                    // Random.Next(n) returns 0..n-1, so the delay is in [min, max). With min 100
                    // and max 500 it is 100–499 ms. Equal bounds always give min, and max < min
                    // makes Next throw. The lock is held because Random is not safe for concurrent
                    // use.
                    randDelay = _randDelay.Next(_maxRetryIntervalMs - _minRetryIntervalMs);
                }

                return _minRetryIntervalMs + randDelay;
            }

            // Resource-limit and pool-timeout retries share one setting. A value of 10 gives a
            // fixed 10 000 ms with no jitter.
            return ConnectivityLossRetryDelaySecs(batchStatus) * 1000;
        }

        private static void Delay(int delayMs, CancellationToken cancellationToken)
        {
            // Only a real token makes the wait cancellable. Cancellation throws out of Wait and
            // ends Execute. Thread.Sleep cannot be interrupted.
            if (cancellationToken != CancellationToken.None)
            {
                Task.Delay(delayMs, cancellationToken).Wait(cancellationToken);
            }
            else
            {
                Thread.Sleep(delayMs);
            }
        }

        private void NoteConnectivity(DalConnectivity newConnectivity, Exception ex = null)
        {
            // Update consolidated connectivity callbacks first, before class's own event
            // fires, which is useful if callbacks want to interrogate Database themselves
            Database.NoteConnectivity(newConnectivity);

            DateTime now;
            DalConnectivity oldConnectivity;

            lock (_connectivityLock)
            {
                now = DateTime.UtcNow;

                oldConnectivity = Connectivity;

                // Same-state notifications are ignored. Failed never steps back to PendingFailure,
                // so a pending failure during an outage does not restart the pending-failure clock
                // or fire the event.
                if (oldConnectivity == newConnectivity
                    || oldConnectivity == DalConnectivity.Failed && newConnectivity == DalConnectivity.PendingFailure)
                {
                    return;
                }

                // Failed reached straight from OK is recorded as PendingFailure first. A second
                // Failed notification is needed to reach Failed.
                if (newConnectivity == DalConnectivity.Failed && oldConnectivity == DalConnectivity.OK)
                {
                    // Jump to the first stage
                    newConnectivity = DalConnectivity.PendingFailure;
                }

                // The start time exists only while the state is PendingFailure. It is cleared on
                // any move out of it, including to Failed or Rejected, so TimeInPendingFailure is
                // null then too.
                if (newConnectivity == DalConnectivity.PendingFailure)
                {
                    _pendingFailureStartTime = now;
                }
                else if (oldConnectivity == DalConnectivity.PendingFailure)
                {
                    _pendingFailureStartTime = null;
                }

                Connectivity = newConnectivity;

                PerfMon.NoteDbConnected(newConnectivity == DalConnectivity.OK);

                // Handlers run while _connectivityLock is held. Another thread reading
                // TimeInPendingFailure or running a reaper check waits until they return.
                OnConnectivityChange?.Invoke(this, new DalConnectivityEventArgs(now, newConnectivity, oldConnectivity, ex));

                if (newConnectivity == DalConnectivity.OK)
                {
                    // Each return to OK opens a fresh reaper deferral window of
                    // _reaperDeferralPeriod from now.
                    _deferredReaperExpiry = now + _reaperDeferralPeriod;
                }
            }

            _log.TraceMsg("Database connectivity @ {0:o}: {1}", now, Connectivity);

            // Log connectivity change to Splunk

            if (DalRuntime.LogConnectivityChangeToSplunk)
            {
                // Splunk gets a line only when one side of the change is not OK and the matching
                // trace level is enabled.
                if (oldConnectivity != DalConnectivity.OK || newConnectivity != DalConnectivity.OK)
                {
                    string splunkMsg = null;
                    bool isError = false;

                    if (newConnectivity == DalConnectivity.OK)
                    {
                        if (_splunkLog.IsTracingMessage())
                        {
                            splunkMsg = "Connectivity OK";
                        }
                    }
                    else
                    {
                        if (_splunkLog.IsTracingError())
                        {
                            splunkMsg = "Connectivity problem";
                            isError = true;
                        }
                    }

                    if (splunkMsg != null)
                    {
                        var splunkProperties = DalRuntime.PropertiesForLog("DBConnectivityChange", now);

                        splunkProperties["OldConnectivity"] = oldConnectivity;
                        splunkProperties["NewConnectivity"] = newConnectivity;

                        if (isError)
                        {
                            _splunkLog.WithProperties(splunkProperties).TraceErr(splunkMsg);
                        }
                        else
                        {
                            _splunkLog.WithProperties(splunkProperties).TraceMsg(splunkMsg);
                        }
                    }
                }
            }
        }

        private void ConnectivityOK(object sender, EventArgs args)
        {
            NoteConnectivity(DalConnectivity.OK);
        }

        /// <summary>
        /// Database connectivity
        /// </summary>
        public DalConnectivity Connectivity { get; private set; }

        private volatile string _prevDataSource;

        /// <summary>
        /// One of the events of the Data Access layer
        /// - signals a change in connectivity to the database
        /// </summary>
        public event EventHandler<DalConnectivityEventArgs> OnConnectivityChange;

        /// <summary>
        /// How long Data Access has been stuck look for database connectivity (null means connectivity is normal)
        /// </summary>
        public TimeSpan? TimeInPendingFailure
        {
            get
            {
                DateTime? startTime;

                lock (_connectivityLock)
                {
                    startTime = _pendingFailureStartTime;
                }

                return startTime == null ? (TimeSpan?)null : DateTime.UtcNow - startTime;
            }
        }

        private DateTime? _pendingFailureStartTime;
        private readonly object _connectivityLock = new object();

        /// <summary>
        /// If a sub-system is observing connectivity itself and will call us back
        /// when it's restored, we don't separately have to check for it.
        /// </summary>
        public IConnectivityAllClear ExternalAllClear
        {
            get
            {
                return _externalAllClear;
            }
            set
            {
                // The old source's handler is detached before the new one is attached. Assigning
                // null only detaches.
                if (_externalAllClear != null)
                {
                    _externalAllClear.OnConnectivityAllClear -= ConnectivityOK;
                }
                if (value != null)
                {
                    value.OnConnectivityAllClear += ConnectivityOK;
                }
                _externalAllClear = value;
            }
        }

        private IConnectivityAllClear _externalAllClear;

        [ThreadStatic]
        private static bool InTx;

        /// <summary>
        /// Sub-class specific method to open a connection and prepare it as necessary
        /// <param name="conn"></param>
        /// <param name="readOnly"></param>
        /// </summary>
        private protected abstract void Open(DbConnection conn, bool readOnly);
        private protected abstract Task OpenAsync(DbConnection conn, bool readOnly, CancellationToken cancellationToken = default(CancellationToken));

        /// <summary>
        /// Sub-class specific method
        /// <para>
        /// Create a database parameter to contain a table-valued parameter
        /// </para>
        /// </summary>
        /// <typeparam name="T">

        /// The CLR type of the table element
        /// <para>
        /// - needed if elementType is null
        /// </para>
        /// </typeparam>
        /// <param name="values">An enumeration of the table element values</param>
        /// <param name="elementType">
        /// The database type of the table element values
        /// <para>
        /// - if null then derived from the CLR type
        /// </para>
        /// </param>
        /// <returns>A populated database parameter object</returns>
        public abstract DbParameter MakeTableInParam<T>(System.Collections.Generic.IEnumerable<T> values, DbType? elementType);

        /// <summary>
        /// Sub-class specific method
        /// <para>
        /// Create a database parameter to contain a table-valued parameter
        /// </para>
        /// </summary>
        /// <param name="values">A DataTable for the table value</param>
        /// <param name="tvpType">
        /// The name of the SQL user-defined type (UDF)
        /// <para>
        /// - null if not applicable (e.g. MySQL doesn't have this concept)
        /// </para>
        /// </param>
        /// <returns></returns>
        public abstract DbParameter MakeTableInParam(DataTable values, string tvpType);

        /// <summary>
        /// Sub-class specific method to interpret an exception
        /// </summary>
        /// <param name="ex">An exception form running a database command</param>
        /// <returns>A category of error</returns>
        public abstract DBErrorType GetExceptionCategory(Exception ex);

        /// <summary>
        /// Sub-class specific method to check for error signifying a command execution timeout
        /// </summary>
        /// <param name="ex">An exception from running a database command</param>
        /// <param name="dbCmd">The command being run that caused the exception</param>
        /// <param name="executionTimeMs">The time executing the command before timeout</param>
        /// <returns>True if the signature of the error indicates a client-determined timeout</returns>
        public abstract bool IsCommandExecutionTimeout(Exception ex, DbCommand dbCmd, long executionTimeMs);

        /// <summary>
        /// Sub-class specific method to check for error considered retriable despite being the database category DBErrorType.GeneralDatabaseError
        /// </summary>
        /// <param name="tx">the cdsTransaction being executed</param>
        /// <param name="ex">An exception form running a database connection tx</param>
        /// <returns>True if the error is to be retried</returns>
        protected abstract bool CanRetryAfterException(CdsTx tx, Exception ex);

        /// <summary>
        /// Sub-class specific method for more detailed information about the exception
        /// This will be used for database specific exception types
        /// </summary>
        /// <param name="ex">An exception form running a database connection tx</param>
        /// <returns>database specific detailed exception information</returns>
        protected abstract string GetExceptionDetails(Exception ex);

        /// <summary>
        /// Upon construction, a data access provider must determine its capabilities
        /// and configure itself appropriately
        /// </summary>
        /// <param name="providerName"></param>
        /// <param name="dalContext">The context in which access is defined</param>
        /// <param name="providerInfo">Description of the database</param>
        /// <param name="spNamePrefix">Store procedure name prefix</param>
        /// <param name="paramFormat">Parameter format in queries</param>
        /// <param name="log">Logging target</param>
        protected BaseTxProvider(string providerName, DalContext dalContext, (string, DalConnection) providerInfo,
            string spNamePrefix, string paramFormat, IFmaLog log = null)
        {
            DalConnection dalConn;
            (ConnectionString, dalConn) = providerInfo;

            _dbProvider = dalConn.Provider;
            _dalContext = dalContext;
            _dalName = dalConn.Name ?? "<unknown>";
            _isOnPrem = dalConn.IsOnPrem;

            // The Database registered here is removed again in Dispose under the same _dalName.
            Database = dalContext.AddDal(ConnectionString, _dalName);

            _maxRetries = dalConn.MaxRetries;
            _minRetryIntervalMs = dalConn.MinRetryIntervalMs;
            _maxRetryIntervalMs = dalConn.MaxRetryIntervalMs;

            _withstandConnectivityLoss = dalConn.WithstandConnectivityLoss;
            _maxConnectivityLossSecs = dalConn.MaxConnectivityLossSecs;
            _connectivityRetryDelaySecs = dalConn.ConnectivityRetryDelaySecs;
            _resourceLimitRetryDelaySecs = dalConn.ResourceLimitRetryDelaySecs;

            _reaperDeferralPeriod = TimeSpan.FromSeconds(dalConn.ReaperDeferralPeriodSecs);

            ConnectionString = dalConn.ConnectionString;
            _providerName = providerName;

            // A null prefix becomes empty so the IndexOf below cannot fail.
            StoredProcedureNamePrefix = spNamePrefix ?? string.Empty;
            ParameterFormat = paramFormat;

            int dotIndex = StoredProcedureNamePrefix.IndexOf('.');

            // The schema keeps its trailing dot, so "dbo.usp_" gives "dbo.". A prefix with no dot,
            // or one starting with a dot, gives an empty schema.
            SchemaName = dotIndex > 0 ? StoredProcedureNamePrefix.Substring(0, dotIndex + 1) : string.Empty;

            _log = log ?? DalRuntime.Log;

            _log.TraceMsg("Use: {0}", dalConn);

            _log.TraceMsg("Data store provider is [{0}]", providerName);

            _splunkLog = _log.CloudOnly().ToSplunk();

            // Delay performing reaper-type transactions after returning to normal
            _dalContext.OnDBAccessResumed += OnDBAccessResumed;
        }

        private void CheckReaperActionNotDeferred(string txName)
        {
            DalConnectivity connectivityNow;
            DateTime? until = null;

            lock (_connectivityLock)
            {
                connectivityNow = Connectivity;

                // An expired deferral is cleared here, so later checks skip the time comparison.
                if (connectivityNow == DalConnectivity.OK && _deferredReaperExpiry != null)
                {
                    if (DateTime.UtcNow < _deferredReaperExpiry)
                    {
                        until = _deferredReaperExpiry;
                    }
                    else
                    {
                        _deferredReaperExpiry = null;
                    }
                }
            }

            // While connectivity is anything but OK, reaper transactions are refused outright.
            // This is checked before any deferral window.
            if (connectivityNow != DalConnectivity.OK)
            {
                // cSpell:ignore deferral
                _log.TraceMsg("Warning: Defer reaper transaction {0}: database connectivity: {1}", txName, connectivityNow);

                throw new DalReaperActionDeferredException("Database connectivity: " + connectivityNow);
            }

            if (until != null)
            {
                DateTime untilLocal = until.Value.ToLocalTime();

                _log.TraceMsg("Defer reaper transaction {0}: retry after: {1}", txName, untilLocal);

                throw new DalReaperActionDeferredException("Deferred until after: " + untilLocal);
            }
        }

        private void OnDBAccessResumed(object sender, DalDBAccessResumedEventArgs ev)
        {
            lock (_connectivityLock)
            {
                // The resumption time reported by the context overwrites any window set by a
                // return to OK.
                _deferredReaperExpiry = ev.ResumptionTime + _reaperDeferralPeriod;
            }
        }

        /// <summary>
        /// This flag enables us to simulate a failure in the database connection.
        /// The config setting DatabaseErrorRate --> 0, 10, 20, 50, 90 or 100 indicates the percentage of times an error should be forced
        /// </summary>
        /// <returns>Indicates if forced database failure has been simulated</returns>
        private bool ForcedDalFailureIfConfigured()
        {
            // Only support windows client. Not support proxy client.
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                try
                {
                    ObjectCache cache = MemoryCache.Default;

                    int? dalErrorRate = cache[DalErrorRateCacheKey] as int?;

                    if (dalErrorRate == null)
                    {
                        // A missing key or value yields 0, and 0 is cached too, so the registry is
                        // read at most about once a minute. A value that won't unbox to int throws
                        // and is never cached.
                        using (RegistryKey key = Registry.LocalMachine.OpenSubKey(ConfigRegKeyPath))
                        {
                            dalErrorRate = (int?)key?.GetValue("DalErrorRate", 0) ?? 0;

                            // set data ErrorRate value into cache, cache should expire in 1 miniutes.
                            cache.Set(DalErrorRateCacheKey, dalErrorRate, DateTimeOffset.UtcNow.AddMinutes(CacheLifetimeInMinutes));
                        }
                    }

                    // Random.Next(100) gives 0..99, so a rate of 100 always fails, 10 fails about
                    // one call in ten, and 0 or negative never does.
                    if (dalErrorRate > 0)
                    {
                        lock (RandomGenLock)
                        {
                            return Random.Next(100) < dalErrorRate;
                        }
                    }
                }
                catch (Exception ex)
                {
                    _log.TraceErr("Error in accessing DalErrorRate :{0}", ex.Message);
                }
            }

            return false;
        }

        protected readonly IFmaLog _log;
        protected readonly IFmaLog _splunkLog;
        private protected readonly DalContext _dalContext;
        private readonly string _dalName;
        private readonly DbProviderFactory _dbProvider;
        private readonly bool _isOnPrem;
        private readonly int _maxRetries;
        private readonly int _minRetryIntervalMs;
        private readonly int _maxRetryIntervalMs;
        private readonly bool _withstandConnectivityLoss;
        private readonly int _maxConnectivityLossSecs;
        private readonly int _connectivityRetryDelaySecs;
        private readonly int _resourceLimitRetryDelaySecs;
        private readonly string _providerName;
        private readonly TimeSpan _reaperDeferralPeriod;
        private DateTime? _deferredReaperExpiry;

        /// <summary>
        /// Combined Premium storage area database name hard-codes
        /// </summary>
        public string SchemaName { get; }

        /// <summary>
        /// disposed method to remove resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// API to remove the database container and release connection resources
        /// </summary>
        /// <param name="disposing"></param>
        protected virtual void Dispose(bool disposing)
        {
            if (_disposed)
            {
                return;
            }
            if (disposing)
            {
                try
                {
                    // Going through the property detaches ConnectivityOK from the external source.
                    ExternalAllClear = null;

                    _dalContext.OnDBAccessResumed -= OnDBAccessResumed;
                    _dalContext.RemoveDal(Database, _dalName);
                }
                catch (Exception e)
                {
                    _log.TraceErr(nameof(BaseTxProvider) + "::Dispose: Failed: {0}", e);
                }
            }
            _disposed = true;
        }
    }
}
