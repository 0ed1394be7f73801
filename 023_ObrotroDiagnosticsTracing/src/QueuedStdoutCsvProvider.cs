using System;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Globalization;
#if NET45
using System.Runtime.ExceptionServices;
#endif
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// This provider writes the trace data to a queue and a background thread is processing the queue and writes to the
    /// standard-out.
    /// </summary>
    public class QueuedStdOutCsvProvider : CtxTraceListener, ITraceProvider, ITraceProviderInfo, ITraceWriter
    {
        private sealed class AbqItem
        {
            public long Sequence;
            public DateTime Time;
            public int ProcessorNumber;
            public int ThreadId;
            public string ModuleName;
            public int Level;
            public string TraceCategory;
            public string Format;
            public object[] Args;
            public TC Tc;
        }

        private sealed class Abq : Abq<AbqItem>
        {
            private readonly StdOutCsvProvider s_writer;

            public Abq(StdOutCsvProvider writer) : base(s_queueBufferSize)
            {
                AutoFlush = false;
                s_writer = writer;
            }

            protected override void OnItem(AbqItem abqItem)
            {
                var text = abqItem.Args == null ? abqItem.Format : string.Format(CultureInfo.InvariantCulture, abqItem.Format, abqItem.Args);
                if (abqItem.Tc == null)
                {
                    s_writer.InternalWrite(abqItem.Sequence, abqItem.Time, abqItem.ProcessorNumber, abqItem.ThreadId, LogFileProvider.ProcessId, CsvProvider.CurrentSessionId, abqItem.ModuleName,
                            null, null, null,
                            abqItem.Level, abqItem.TraceCategory, text, null);
                }
                else
                {
                    var id = abqItem.Tc.Parse(out var type, out var host, out var properties);

                    s_writer.InternalWrite(abqItem.Sequence, abqItem.Time, abqItem.ProcessorNumber, abqItem.ThreadId, LogFileProvider.ProcessId, CsvProvider.CurrentSessionId, abqItem.ModuleName,
                            host, properties, type,
                            abqItem.Level, abqItem.TraceCategory, text, id);
                }
            }

            protected override void OnFlush()
            {
                lock (s_writer.SyncRoot)
                {
                    s_writer.FlushFile();
                }
            }
        }

        private static int s_sequence;
        private static int s_queueBufferSize;

        private static Abq s_queue;
        private static StdOutCsvProvider s_writer;

        #region ITraceWriter members

        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = time,
                ProcessorNumber = processorNumber,
                ThreadId = threadId,
                ModuleName = m_moduleName,
                TraceCategory = "Verbose",
                Level = (int)TraceLevel.LV_VERBOSE,
                Format = message,
                Tc = traceContext,
            });
        }

        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = time,
                ProcessorNumber = processorNumber,
                ThreadId = threadId,
                ModuleName = m_moduleName,
                TraceCategory = "Information",
                Level = (int)TraceLevel.LV_INFO,
                Format = message,
                Tc = traceContext,
            });
        }

        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = time,
                ProcessorNumber = processorNumber,
                ThreadId = threadId,
                ModuleName = m_moduleName,
                TraceCategory = "Warning",
                Level = (int)TraceLevel.LV_WARN,
                Format = message,
                Tc = traceContext,
            });
        }

        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = time,
                ProcessorNumber = processorNumber,
                ThreadId = threadId,
                ModuleName = m_moduleName,
                TraceCategory = "Error",
                Level = (int)TraceLevel.LV_ERROR,
                Format = message,
                Tc = traceContext,
            });
        }

        #endregion

        #region TraceSource members

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            Enqueue("Verbose", (int)TraceLevel.LV_VERBOSE, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            Enqueue("Verbose", (int)TraceLevel.LV_VERBOSE, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            Enqueue("Information", (int)TraceLevel.LV_INFO, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            Enqueue("Information", (int)TraceLevel.LV_INFO, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            Enqueue("Warning", (int)TraceLevel.LV_WARN, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            Enqueue("Warning", (int)TraceLevel.LV_WARN, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            Enqueue("Error", (int)TraceLevel.LV_ERROR, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            Enqueue("Error", (int)TraceLevel.LV_ERROR, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            Enqueue("EntryExit", (int)TraceLevel.LV_ENTRYEXIT, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            Enqueue("EntryExit", (int)TraceLevel.LV_ENTRYEXIT, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            Enqueue("Performance", (int)TraceLevel.LV_PERF, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            Enqueue("Performance", (int)TraceLevel.LV_PERF, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            Enqueue("Verbose", (int)TraceLevel.LV_VERBOSE, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            Enqueue("Verbose", (int)TraceLevel.LV_VERBOSE, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            Enqueue("Information", (int)TraceLevel.LV_INFO, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            Enqueue("Information", (int)TraceLevel.LV_INFO, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            Enqueue("Warning", (int)TraceLevel.LV_WARN, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            Enqueue("Warning", (int)TraceLevel.LV_WARN, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            Enqueue("Error", (int)TraceLevel.LV_ERROR, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            Enqueue("Error", (int)TraceLevel.LV_ERROR, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            Enqueue("EntryExit", (int)TraceLevel.LV_ENTRYEXIT, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            Enqueue("EntryExit", (int)TraceLevel.LV_ENTRYEXIT, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            Enqueue("Performance", (int)TraceLevel.LV_PERF, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            Enqueue("Performance", (int)TraceLevel.LV_PERF, traceContext, format, args);
        }

        #endregion

        #region Constructors

        public QueuedStdOutCsvProvider()
        {
        }

        public QueuedStdOutCsvProvider(string name) : base(name)
        {
        }

        #endregion

        #region CtxTraceListener overrides

        protected override string[] GetSupportedAttributes()
        {
            return CsvProvider.SupportedAttributes;
        }

        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            if (context == null)
            {
                throw new ArgumentNullException("context");
            }

            lock (SyncRoot)
            {
                if (m_initialized)
                    return this;

                base.InitializeProvider(context, isListener);

                string base_name = "~QueuedStdOutCsvProvider~Writer";

                lock (s_instances)
                {
                    if (!LookupInstance(base_name, out CtxTraceListener _))
                    {
                        s_writer = new StdOutCsvProvider(base_name);

                        // initialize the log file provider should it be the first one
                        s_writer.InitializeProvider(new SettingGetterContext(
                            context.Provider, context.SettingGetter
                            .With("DisposeOnExit", bool.FalseString)
                        ), isListener);
                    }

                    Abq.GetInstance(ref s_queue, () => new Abq(s_writer));
                }
            }

            return this;
        }


        #endregion

        #region Public properties/methods

        public StdOutCsvProvider Writer
        {
            get
            {
                return s_writer;
            }
        }

        public static int QueueBufferSize
        {
            get
            {
                return s_queueBufferSize;
            }
            set
            {
                s_queueBufferSize = Math.Max(0, value);
            }
        }

        public void QueueExit(int millisecondsTimeout)
        {
            s_queue?.Exit(millisecondsTimeout);
        }

        public void QueueWait(int millisecondsTimeout)
        {
            s_queue?.Wait(millisecondsTimeout);
        }

        #endregion

        #region overrides

        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            try
            {
                InitializeListenerIfNeeded();

                Enqueue(traceCategory.Name, traceCategory.Level, message);
            }
            catch
            {
            }
        }

        #endregion
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(string traceCategory, int level, string message)
        {
            var pnum = 0;
            var tid = 0;
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pinfo;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pinfo);
                pnum = pinfo.Number;
                tid = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                pnum = CsvProvider.NativeMethods.sched_getcpu(); // processor number
                tid = CsvProvider.NativeMethods.syscall(186);
            }

            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = DateTime.UtcNow,
                ProcessorNumber = pnum,
                ThreadId = tid,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
                Level = level,
                Format = message,
            });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(string traceCategory, int level, string format, object[] args)
        {
            var pnum = 0;
            var tid = 0;
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pinfo;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pinfo);
                pnum = pinfo.Number;
                tid = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                pnum = CsvProvider.NativeMethods.sched_getcpu(); // processor number
                tid = CsvProvider.NativeMethods.syscall(186);
            }
            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = DateTime.UtcNow,
                ProcessorNumber = pnum,
                ThreadId = tid,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
                Level = level,
                Format = format,
                Args = args,
            });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(string traceCategory, int level, TC traceContext, string message)
        {
            var pnum = 0;
            var tid = 0;
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pinfo;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pinfo);
                pnum = pinfo.Number;
                tid = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                pnum = CsvProvider.NativeMethods.sched_getcpu(); // processor number
                tid = CsvProvider.NativeMethods.syscall(186);
            }

            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = DateTime.UtcNow,
                ProcessorNumber = pnum,
                ThreadId = tid,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
                Level = level,
                Format = message,
                Tc = traceContext,
            });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(string traceCategory, int level, TC traceContext, string format, object[] args)
        {
            var pnum = 0;
            var tid = 0;
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pinfo;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pinfo);
                pnum = pinfo.Number;
                tid = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                pnum = CsvProvider.NativeMethods.sched_getcpu(); // processor number
                tid = CsvProvider.NativeMethods.syscall(186);
            }

            s_queue.Enqueue(new AbqItem
            {
                Sequence = (uint)Interlocked.Increment(ref s_sequence),
                Time = DateTime.UtcNow,
                ProcessorNumber = pnum,
                ThreadId = tid,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
                Level = level,
                Format = format,
                Args = args,
                Tc = traceContext,
            });
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                lock (s_instances)
                {
                    if (s_queue != null)
                    {
                        try
                        {
                            s_queue.Dispose();
                        }
                        catch (Exception ex)
                        {
                            TraceModules.System.TraceError(ex.ToString());
                        }

                        if (s_queue.IsDisposed)
                        {
                            s_queue = null;

                            try
                            {
                                s_writer.Dispose();
                            }
                            catch (Exception ex)
                            {
                                TraceModules.System.TraceError(ex.ToString());
                            }
                        }
                    }
                }
            }
        }
    }
}
