/*
 * Times database work done through caller-supplied delegates, feeds the results to Windows
 * performance counters, and logs slow access as errors. Enable creates the single shared PerfMon
 * instance; until it succeeds on Windows, every TimeAction overload just runs the delegate
 * untimed. Timed calls pass their start timestamp to UpdateTxTime. It adds the elapsed ticks to a
 * per-thread total and, only when the call marks the transaction complete, pushes that total into
 * the counters, compares it with the thresholds from SetSlowAccessWarningThresholds, and resets
 * it. Thresholds and the tick conversion are static and shared by all threads.
 */
namespace Obrotro.Fma.Sdk.Dal
{
    using System;
    using System.Data.Common;
    using System.Diagnostics;
    using System.Runtime.InteropServices;
    using Obrotro.Fma.Sdk.Utilities.Logging;

    /// <summary>
    /// Periodic counters exported to performance monitor
    /// </summary>
    internal sealed class PerfMon : IDisposable
    {
        /// <summary>
        /// Single shared instance set by Enable; null means counters are off, and each TimeAction
        /// overload and NoteDbConnected checks it before timing or writing.
        /// </summary>
        private static PerfMon Counters = null;

        /// <summary>
        /// Per-thread running total of elapsed ticks for the transaction in progress; incomplete
        /// calls add to it until one with isComplete set flushes it. Example: 3 ms then 4 ms on one
        /// thread, the second complete, records one transaction of 7 ms.
        /// </summary>
        [ThreadStatic]
        private static long TxTime;

        private readonly PerformanceCounter DbConnected;
        private readonly PerformanceCounter TxRate;          // database transactions/sec
        private readonly PerformanceCounter TxErrorRate;     // failed transactions/sec
        /// <summary>
        /// TxAvgTime receives the raw sum of transaction ticks and TxAvgTimeBase the count of
        /// transactions, so their ratio gives the mean time.
        /// </summary>
        private readonly PerformanceCounter TxAvgTime;
        private readonly PerformanceCounter TxAvgTimeBase;
        /// <summary>
        /// Stopwatch ticks per millisecond; zero turns slow-access checking off. The two nullable
        /// thresholds below are in ticks, and null means that kind of access is not checked.
        /// </summary>
        private static long TicksPerMs;
        private static long? MaxCoreAccessDurationTicks;
        private static long? MaxSdkAccessDurationTicks;

        private PerfMon(string categoryName)
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // The final false opens each counter writable; if the category or counter cannot
                // be opened, construction throws and Enable logs the failure.
                DbConnected = new PerformanceCounter(categoryName, "Database Connected", false);
                TxRate = new PerformanceCounter(categoryName, "Database Transactions/sec", false);
                TxErrorRate = new PerformanceCounter(categoryName, "Database Transaction Errors/sec", false);
                TxAvgTime = new PerformanceCounter(categoryName, "Database Avg. Transaction Time", false);
                TxAvgTimeBase = new PerformanceCounter(categoryName, "Database Avg. Transaction Time Base", false);
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Counters are null on other platforms, hence the null-conditional disposal.
        /// </summary>
        public void Dispose()
        {
            DbConnected?.Dispose();
            TxRate?.Dispose();
            TxErrorRate?.Dispose();
            TxAvgTime?.Dispose();
            TxAvgTimeBase?.Dispose();
        }

        #endregion

        /// <summary>
        /// Failures are logged, not rethrown, so the data layer keeps working with timing disabled;
        /// on other platforms Counters stays null.
        /// </summary>
        internal static void Enable(string categoryName)
        {
            try
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    Counters = new PerfMon(categoryName);
                }
            }
            catch (Exception e)
            {
                DalRuntime.Log.TraceErr("ERROR: DalRuntime: Performance counter initialization failed: {0}", e);
            }
        }

        internal static void SetSlowAccessWarningThresholds(int coreAccessMs, int sdkAccessMs)
        {
            if (coreAccessMs < 0)
            {
                throw new ArgumentOutOfRangeException("coreAccessMs", "Threshold cannot be negative");
            }
            if (sdkAccessMs < 0)
            {
                throw new ArgumentOutOfRangeException("sdkAccessMs", "Threshold cannot be negative");
            }

            // Example: with a Stopwatch frequency of 10,000,000, TicksPerMs is 10,000 and
            // coreAccessMs 500 becomes 5,000,000 ticks, the int being widened to long before
            // multiplying. A zero threshold leaves that kind unchecked.
            if (coreAccessMs > 0 || sdkAccessMs > 0)
            {
                TicksPerMs = Stopwatch.Frequency / 1000L;
                MaxCoreAccessDurationTicks = (coreAccessMs > 0) ? (long?)(coreAccessMs * TicksPerMs) : null;
                MaxSdkAccessDurationTicks = (sdkAccessMs > 0) ? (long?)(sdkAccessMs * TicksPerMs) : null;
            }
            else
            {
                // Both zero turns off slow-access logging and makes UpdateTxTime return 0.
                TicksPerMs = 0L;
                MaxCoreAccessDurationTicks = null;
                MaxSdkAccessDurationTicks = null;
            }
        }

        //====================================================================================
        // Internal implementation
        //

        internal static T TimeAction<T>(
            ICdsTxProvider txProvider,
            DbCommand dbCmd,
            string txName,
            bool isSdkGet,
            Func<T> action,
            bool isComplete,
            IFmaLog log,
            IFmaLog splunkLog)
        {
            // Returns the delegate's result. Exceptions are captured only when isSdkGet is set, so
            // only SDK reads can be turned into a timeout exception.
            if (Counters != null && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                Exception caughtException = null;
                long startTime = 0L;
                try
                {
                    startTime = Stopwatch.GetTimestamp();
                    return action.Invoke();
                }
                catch (Exception e) when (isSdkGet)
                {
                    caughtException = e;
                    throw;
                }
                finally
                {
                    // Runs after success or failure, so the time is always recorded; when the
                    // provider judges the captured exception a command timeout, the exception
                    // thrown here replaces the original, which is passed to its constructor. The
                    // duration handed over is 0 while thresholds are off.
                    long txDurationMs = UpdateTxTime(txName, isSdkGet, startTime, isComplete, log, splunkLog);
                    if (caughtException != null && txProvider.IsCommandExecutionTimeout(caughtException, dbCmd, txDurationMs))
                    {
                        throw new DalSdkQueryExecutionTimeoutException(caughtException);
                    }
                }
            }
            else
            {
                return action.Invoke();
            }
        }

        /// <summary>
        /// The caller decides completeness; exceptions propagate unchanged, and the elapsed time is
        /// still added.
        /// </summary>
        internal static void TimeAction(
            string txName,
            Action action,
            bool isComplete,
            IFmaLog log,
            IFmaLog splunkLog)
        {
            if (Counters != null && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                long startTime = 0L;
                try
                {
                    startTime = Stopwatch.GetTimestamp();
                    action.Invoke();
                }
                finally
                {
                    UpdateTxTime(txName, false, startTime, isComplete, log, splunkLog);
                }
            }
            else
            {
                action.Invoke();
            }
        }

        /// <summary>
        /// Marks the transaction complete on success and incomplete when the delegate throws, so a
        /// failed call leaves its ticks in the per-thread total for the next completed call.
        /// </summary>
        internal static void TimeAction(
            string txName,
            Action action,
            IFmaLog log,
            IFmaLog splunkLog)
        {
            if (Counters != null && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                var isComplete = true;
                long startTime = 0L;
                try
                {
                    startTime = Stopwatch.GetTimestamp();
                    action.Invoke();
                }
                catch
                {
                    isComplete = false;
                    throw;
                }
                finally
                {
                    UpdateTxTime(txName, false, startTime, isComplete, log, splunkLog);
                }
            }
            else
            {
                action.Invoke();
            }
        }

        internal static void NoteDbConnected(bool isConnected)
        {
            if (Counters != null && RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Written as a raw 1 or 0 so the counter shows current state rather than a rate.
                Counters.DbConnected.RawValue = isConnected ? 1 : 0;
            }
        }

        internal static void NoteFailedTx()
        {
            if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
            {
                // Unlike the other entry points, this one tolerates a null Counters through the
                // null-conditional call.
                Counters?.TxErrorRate.Increment();
            }
        }

        private static long UpdateTxTime(string txName, bool isSdkGet, long startTime, bool isComplete, IFmaLog log, IFmaLog splunkLog)
        {
            // Ticks for this call alone; the return value is based on this, not on the per-thread
            // total.
            long elapsedTicks = Stopwatch.GetTimestamp() - startTime;
            TxTime += elapsedTicks;
            if (isComplete)
            {
                if (RuntimeInformation.IsOSPlatform(OSPlatform.Windows))
                {
                    // The lock keeps the three read-add-write updates from interleaving between
                    // threads; callers reach here only after checking that Counters is set.
                    lock (Counters)
                    {
                        Counters.TxAvgTime.RawValue += TxTime;
                        Counters.TxAvgTimeBase.RawValue += 1L;
                        Counters.TxRate.RawValue += 1L;
                    }
                }

                if (TicksPerMs > 0L)
                {
                    string txLabel = null;
                    long threshold = 0L;
                    if (isSdkGet)
                    {
                        // A null threshold makes the comparison false, so that kind is not
                        // reported.
                        if ((TxTime > MaxSdkAccessDurationTicks) && (MaxSdkAccessDurationTicks != null))
                        {
                            txLabel = "Slow SDK database access";
                            threshold = MaxSdkAccessDurationTicks.Value;
                        }
                    }
                    else
                    {
                        if ((TxTime > MaxCoreAccessDurationTicks) && (MaxCoreAccessDurationTicks != null))
                        {
                            txLabel = "Slow database access";
                            threshold = MaxCoreAccessDurationTicks.Value;
                        }
                    }

                    if (txLabel != null)
                    {
                        // Integer division truncates: 5,432,100 ticks at 10,000 per ms is logged
                        // as 543 ms.
                        long txDurationMs = TxTime / TicksPerMs;
                        long thresholdMs = threshold / TicksPerMs;
                        log.TraceErr("{0}: {1}, transaction duration {2}ms > warning threshold {3}ms", txName, txLabel, txDurationMs, thresholdMs);
                        // The structured entry and its property map are built only when splunkLog
                        // traces errors.
                        if (splunkLog.IsTracingError())
                        {
                            var logProperties = DalRuntime.PropertiesForLog("SlowDBAccess", DateTime.UtcNow);
                            logProperties["TransactionName"] = txName;
                            logProperties["TransactionDurationMs"] = txDurationMs;
                            logProperties["WarningThresholdMs"] = thresholdMs;
                            logProperties["IsSdkGet"] = isSdkGet;
                            splunkLog.WithProperties(logProperties).TraceErr(txLabel);
                        }
                    }
                }

                // Reset the count, in case this thread gets re-tasked
                TxTime = 0L;
            }

            // Returns this call's duration in ms for the timeout check, or 0 when thresholds are
            // off, since TicksPerMs is then 0.
            return TicksPerMs > 0L ? elapsedTicks / TicksPerMs : 0L;
        }
    }
}
