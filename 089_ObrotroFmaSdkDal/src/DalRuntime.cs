using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Obrotro.Fma.Sdk.Utilities;
using Obrotro.Fma.Sdk.Utilities.Logging;

namespace Obrotro.Fma.Sdk.Dal
{
    /// <summary>
    /// Centralized control of DALs
    /// </summary>
    public static class DalRuntime
    {
        /// <summary>
        /// Per thread, not per async flow: after an await on another thread the flag may differ.
        /// </summary>
        private static readonly ThreadLocal<bool> ThreadNoCommit = new ThreadLocal<bool>();

        /// <summary>
        /// AsyncLocal, so the token flows across awaits in the region's logical call context.
        /// </summary>
        internal static readonly AsyncLocal<CancellationToken> CancellationRegionToken = new AsyncLocal<CancellationToken>();

        private sealed class CancellationRegion : IDisposable
        {
            public void Dispose()
            {
                // Clears rather than restoring the previous token, so nested regions do not
                // restore the outer one.
                CancellationRegionToken.Value = default(CancellationToken);
            }
        }

        internal static Dictionary<string, object> PropertiesForLog(string eventType, DateTime eventTime)
        {
            var properties = new Dictionary<string, object>{{"EventCategory", "DatabaseHealth"},
                                                            {"EventType", eventType},
                                                            {"EventTime", eventTime}};
            // The service name is included only when one has been set.
            if ( ServiceName != null)
                properties["ServiceName"] = ServiceName;
            return properties;
        }

        /// <summary>
        /// To improve performance when many objects are written, we sometimes want to defer the actual commit, which
        /// is instead triggered later when the outer scope calls CdsTx.Commit.
        /// </summary>
        public static bool NoCommit
        {
            get { return ThreadNoCommit.Value; }
            set { ThreadNoCommit.Value = value; }
        }

        /// <summary>
        /// A test hook. We don't want a normal procedure to be able to trigger this exception.
        /// </summary>
        public static bool ForceDatabaseFailure { get; set; }

        public static bool LogConnectivityChangeToSplunk { get; set; }

        /// <summary>
        /// Static and replaceable via SetLog; loggers created before replacement keep the old
        /// instance.
        /// </summary>
        internal static IFmaLog Log = Obrotro.Fma.Sdk.Utilities.Log.BaseFmaLog.WithTransactionId();

        /// <summary>
        /// Replace logging and diagnostics with custom versions. Typically done at static initialization time.
        /// </summary>
        public static void SetLog(IFmaLog log)
        {
            // Null is rejected so later logging never has to check.
            Log = log ?? throw new ArgumentNullException(nameof(log));
        }

        /// <summary>
        /// Invalidate the server-name -> credential cache in the SqlServerResolver.
        /// This forces new Sql credentials to be vended for the Data Store and the DAL system to drop all connections to the old server.
        /// </summary>
        public static void InvalidateCredentialCache()
        {
            SqlTxProvider.InvalidateCredentialCache();
        }

        public static string ServiceName { get; set; } = null;

        /// <summary>
        /// Enables the specified performance counters - this must be called, otherwise the services DB ops count will always
        /// remain at zero.
        /// </summary>
        /// <param name="categoryName">The category name of the database performance counters.</param>
        public static void EnablePerformanceCounters(string categoryName)
        {
            PerfMon.Enable(categoryName);
        }

        /// <summary>
        /// Allows a hosting layer to indicate when its DAL connection has been lost (because the Service is in shutdown situation
        /// and it would be a failure for anything to attempt to access the DB).
        /// </summary>
        public static void NoteServiceDisconnected()
        {
            PerfMon.NoteDbConnected(false);
        }

        /// <summary>
        /// Allows the client to set different threshold times when the performance for a database operation is considered
        /// "slow" and hence a warning counter is incremented. 0 indicates that
        /// the existing value should be left unchanged.
        /// </summary>
        /// <param name="coreAccessMs">Threshold in milliseconds above which accesses are considered slow</param>
        /// <param name="sdkAccessMs">Threshold in milliseconds above which accesses are considered slow</param>
        public static void SetSlowAccessWarningThresholds(int coreAccessMs = 0, int sdkAccessMs = 0)
        {
            PerfMon.SetSlowAccessWarningThresholds(coreAccessMs, sdkAccessMs);
        }

        /// <summary>
        /// Note that the cancel token should not be stored and used directly in disposables, for example, as a field in a 
        /// disposable. This can cause concurrency issues or unexpected DB cancellation - as we cannot guarantee the timing of
        /// the disposables. 
        /// </summary>
        /// <param name="token"></param>
        /// <returns></returns>
        public static IDisposable EnterCancellationRegion(CancellationToken token)
        {
            // Replaces any token already set without checking; the debug-only assertion below is
            // not called here.
            CancellationRegionToken.Value = token;
            return new CancellationRegion();
        }

        /// <summary>
        /// Compiled away outside DEBUG builds, so the call sites vanish in release.
        /// </summary>
        [Conditional("DEBUG")]
        private static void AssertNotInCancellationRegion()
        {
            if (CancellationRegionToken.Value != default(CancellationToken))
            {
                throw new InvalidOperationException("DalRuntime.CancellationRegion already entered");
            }
        }
    }
}
