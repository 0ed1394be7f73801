/*
 * Buffers trace records from many entry points in a background queue and writes them as CSV rows
 * through a CsvProvider. Each trace call captures a sequence number, UTC time, processor id and
 * thread id into an AbqItem and enqueues it. The nested Abq later formats the message, splits any
 * trace context and calls InternalWrite. Providers whose writers resolve to the same base file
 * path share one writer and one queue through a static, reference-counted table. That table is
 * filled in InitializeProvider and released in Dispose. Only ListenerWrite initializes on demand;
 * every other trace call dereferences m_queue, so InitializeProvider must have run first.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Obrotro.Diagnostics.Tracing
{
public class QueuedCsvProvider : CtxTraceListener, ITraceProvider, ITraceWriter
{
    /// <summary>
    /// One pending trace record, filled on the calling thread and read once by Abq.OnItem; Args and
    /// Tc stay null for the overloads that take no format arguments or no trace context.
    /// </summary>
    private sealed class AbqItem
    {
        /// <summary>
        /// Holds a uint value stored in a long, so it is never negative: when the int counter wraps
        /// from int.MaxValue to int.MinValue the record gets 2147483648, and after 4294967296
        /// increments the numbering is back at 0.
        /// </summary>
        public long Sequence;
        public DateTime Time;
        public int ProcessorNumber, ThreadId;
        public string ModuleName;
        /// <summary>
        /// Numeric severity as the overloads below set it: 1 Error, 2 Warning, 3 Information, 4
        /// Verbose, 10 Performance, 11 EntryExit; ListenerWrite takes it from the TraceCategory
        /// instead.
        /// </summary>
        public int Level;
        public string TraceCategory;
        public string Format;
        public object[] Args;
        public TC Tc;
    }

    /// <summary>
    /// Consumer side of the queue: turns each AbqItem into one InternalWrite call, adding the
    /// process id and session id, and flushes the file on request. The buffer size is read from
    /// m_queueBufferSize when the queue is built, so later changes to QueueBufferSize affect only
    /// queues created afterwards.
    /// </summary>
    private sealed class Abq : Abq<AbqItem>
    {
        private readonly CsvProvider m_writer;

        public Abq(CsvProvider writer)
            : base(m_queueBufferSize, false, false)
        {
            this.m_writer = writer;
        }

        protected override void OnItem(AbqItem abqItem)
        {
            // Formatting is deferred to here, so an invalid format string throws while the item is
            // processed, not in the trace call, and argument objects are rendered only when
            // dequeued. With null Args the text is written verbatim, so "{0} done" stays "{0}
            // done".
            string actualMessage = abqItem.Args == null ?
                abqItem.Format :
                string.Format(CultureInfo.InvariantCulture, abqItem.Format, abqItem.Args);

            // Without a trace context, the three context columns and the opaque id are written as
            // null.
            if (abqItem.Tc == null)
            {
                m_writer.InternalWrite(
                        abqItem.Sequence,
                        abqItem.Time,
                        abqItem.ProcessorNumber,
                        abqItem.ThreadId,
                        LogFileProvider.ProcessId,
                        CsvProvider.CurrentSessionId,
                        abqItem.ModuleName,
                        null,
                        null,
                        null,
                        abqItem.Level,
                        abqItem.TraceCategory,
                        actualMessage,
                        null);
            }
            else
            {
                string g;
                string l;
                string u;
                // Parse fills g, u, l, but InternalWrite receives them in u, l, g order; keep that
                // mapping when editing either call.
                string opaqueId = abqItem.Tc.Parse(out g, out u, out l);
                m_writer.InternalWrite(
                        abqItem.Sequence,
                        abqItem.Time,
                        abqItem.ProcessorNumber,
                        abqItem.ThreadId,
                        LogFileProvider.ProcessId,
                        CsvProvider.CurrentSessionId,
                        abqItem.ModuleName,
                        u,
                        l,
                        g,
                        abqItem.Level,
                        abqItem.TraceCategory,
                        actualMessage,
                        opaqueId);
            }
        }

        protected override void OnFlush()
        {
            // Taking the writer's SyncRoot keeps the flush from interleaving with other code that
            // locks the same CsvProvider.
            lock (m_writer.SyncRoot)
            {
                m_writer.FlushFile();
            }
        }
    }

    /// <summary>
    /// Backends are keyed by the writer's base file path and accessed only under lock (s_backends).
    /// The Ordinal comparer makes keys case-sensitive, so paths that differ only in letter case get
    /// separate writers and queues.
    /// </summary>
    private static readonly Dictionary<string, Backend> s_backends = new(StringComparer.Ordinal);

    /// <summary>
    /// Per-file shared state: one CsvProvider, one queue created lazily through Abq.GetInstance,
    /// and the number of QueuedCsvProvider instances using them.
    /// </summary>
    private sealed class Backend
    {
        public CsvProvider Writer;
        public int RefCount;
        public Abq Queue;
    }

    /// <summary>
    /// Static and shared by every instance, so sequence numbers order records across all files, not
    /// per file.
    /// </summary>
    private static int s_sequence;

    /// <summary>
    /// Never negative, because the QueueBufferSize setter clamps the value to 0.
    /// </summary>
    private static int m_queueBufferSize;

    /// <summary>
    /// After initialization, providers writing the same file hold the same queue instance here.
    /// </summary>
    private Abq m_queue;
    private CsvProvider m_writer;

    /// <summary>
    /// Interface path for callers that already captured the time, thread and processor: those
    /// values are stored as given rather than read here. Args stays null, so the message is written
    /// unformatted.
    /// </summary>
    void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
    {
        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = time,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = "Verbose",
            Level = 4,
            Format = message,
            Tc = traceContext
        });
    }

    void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
    {
        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = time,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = "Information",
            Level = 3,
            Format = message,
            Tc = traceContext
        });
    }

    void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
    {
        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = time,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = "Warning",
            Level = 2,
            Format = message,
            Tc = traceContext
        });
    }

    void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
    {
        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = time,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = "Error",
            Level = 1,
            Format = message,
            Tc = traceContext
        });
    }

    /// <summary>
    /// The message-only overloads leave Args null, so the text skips string.Format; the format
    /// overloads pass args on, and formatting happens later in Abq.OnItem.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceVerbose(string message) => Enqueue("Verbose", 4, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceVerbose(string format, params object[] args) => Enqueue("Verbose", 4, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceInformation(string message) => Enqueue("Information", 3, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceInformation(string format, params object[] args) => Enqueue("Information", 3, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceWarning(string message) => Enqueue("Warning", 2, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceWarning(string format, params object[] args) => Enqueue("Warning", 2, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceError(string message) => Enqueue("Error", 1, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceError(string format, params object[] args) => Enqueue("Error", 1, format, args);

    /// <summary>
    /// CallerMemberName fills message with the calling member's name, so TraceEntryExit() called
    /// inside a method Run writes "Run".
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceEntryExit([CallerMemberName] string message = "") => Enqueue("EntryExit", 11, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceEntryExit(string format, params object[] args) => Enqueue("EntryExit", 11, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TracePerformance(string message) => Enqueue("Performance", 10, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TracePerformance(string format, params object[] args) => Enqueue("Performance", 10, format, args);

    /// <summary>
    /// These overloads also carry a trace context, which OnItem splits into the extra CSV columns.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceVerbose(TC traceContext, string message) => Enqueue("Verbose", 4, traceContext, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceVerbose(TC traceContext, string format, params object[] args) => Enqueue("Verbose", 4, traceContext, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceInformation(TC traceContext, string message) => Enqueue("Information", 3, traceContext, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceInformation(TC traceContext, string format, params object[] args) => Enqueue("Information", 3, traceContext, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceWarning(TC traceContext, string message) => Enqueue("Warning", 2, traceContext, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceWarning(TC traceContext, string format, params object[] args) => Enqueue("Warning", 2, traceContext, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceError(TC traceContext, string message) => Enqueue("Error", 1, traceContext, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceError(TC traceContext, string format, params object[] args) => Enqueue("Error", 1, traceContext, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceEntryExit(TC traceContext, [CallerMemberName] string message = "") => Enqueue("EntryExit", 11, traceContext, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TraceEntryExit(TC traceContext, string format, params object[] args) => Enqueue("EntryExit", 11, traceContext, format, args);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TracePerformance(TC traceContext, string message) => Enqueue("Performance", 10, traceContext, message);

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void TracePerformance(TC traceContext, string format, params object[] args) => Enqueue("Performance", 10, traceContext, format, args);

    public QueuedCsvProvider()
    {
    }

    public QueuedCsvProvider(string name)
    : base(name)
    {
    }

    /// <summary>
    /// The queued listener accepts the same configuration attributes as CsvProvider, because those
    /// attributes configure the writer it wraps.
    /// </summary>
    protected override string[] GetSupportedAttributes() => CsvProvider.SupportedAttributes;

    /// <summary>
    /// Returns this instance; throws ArgumentNullException for a null context.
    /// </summary>
    protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
    {
        if (context == null)
        {
            throw new ArgumentNullException(nameof(context));
        }

        lock (SyncRoot)
        {
            // A repeated call returns early, so each instance takes the backend reference count
            // only once.
            if (m_initialized)
            {
                return this;
            }

            base.InitializeProvider(context, isListener);

            // The writer's name derives from this listener's name; a registered instance with that
            // name is reused, otherwise a new CsvProvider is created.
            string writerName = Name + "~Writer";
            if (LookupInstance(writerName, out CtxTraceListener l))
            {
                m_writer = (CsvProvider)l;
            }
            else
            {
                m_writer = new(writerName);
            }
            // The base file name must exist before the table lookup, because BaseFilePathName is
            // the key.
            m_writer.BuildBaseFileName(context);

            lock (s_backends)
            {
                if (s_backends.TryGetValue(m_writer.BaseFilePathName, out Backend backend))
                {
                    // Another provider already writes this file: reuse its queue, swap the writer
                    // built above for the shared one and dispose the writer that was swapped out,
                    // then count this instance.
                    m_queue = Abq<AbqItem>.GetInstance<Abq>(ref backend.Queue, () => new Abq(backend.Writer));
                    Interlocked.Exchange(ref m_writer, backend.Writer)?.Dispose();
                    backend.RefCount++;
                }
                else
                {
                    // First user of this file: the writer is initialized with a settings context
                    // derived from the given one, with DisposeOnExit and processSafe values of
                    // false.
                    SettingGetterContext sgc = new(
                            context.Provider,
                            SettingGetterExtension.Default(SettingGetterExtension.With(context.SettingGetter, "DisposeOnExit", bool.FalseString), "processSafe", bool.FalseString));
                    m_writer.InitializeProvider(sgc, isListener);

                    backend = new()
                    {
                        Writer = m_writer,
                        RefCount = 1,
                    };
                    m_queue = Abq<AbqItem>.GetInstance<Abq>(ref backend.Queue, () => new Abq(m_writer));
                    // AutoFlush is turned off only when the writer reports it is thread safe;
                    // otherwise the queue keeps its default.
                    if (m_writer.IsThreadSafe)
                    {
                        m_queue.AutoFlush = false;
                    }

                    // Registration comes last, so if the writer's initialization throws, no
                    // backend is left in the table.
                    s_backends.Add(m_writer.BaseFilePathName, backend);
                }
            }
        }

        return this;
    }

    /// <summary>
    /// After initialization this is the shared backend writer, possibly created by another
    /// provider; it is null after Dispose.
    /// </summary>
    public CsvProvider Writer => m_writer;

    public static int QueueBufferSize
    {
        get => m_queueBufferSize;
        set => m_queueBufferSize = Math.Max(0, value);
    }

    /// <summary>
    /// Both forward to the queue and do nothing before initialization or after Dispose, when
    /// m_queue is null.
    /// </summary>
    public void QueueExit(int millisecondsTimeout) => m_queue?.Exit(millisecondsTimeout);

    public void QueueWait(int millisecondsTimeout) => m_queue?.Wait(millisecondsTimeout);

    public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
    {
        try
        {
            // Initializes on demand for the listener path; any failure here or in Enqueue is
            // swallowed below, so tracing never throws into the traced code.
            InitializeListenerIfNeeded();

            Enqueue(traceCategory.Name, traceCategory.Level, message);
        }
        catch
        {
            // This is the exception barrier
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void Enqueue(string traceCategory, int level, string message)
    {
        // Processor and thread ids are read on the calling thread, so each row identifies the
        // thread and processor that made the trace call.
        int processorNumber, threadId;
        unsafe
        {
            // Windows fills a PROCESSOR_NUMBER struct through a pointer, which is why this block
            // is unsafe; only its Number field is kept.
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER procNumber;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&procNumber);
                processorNumber = procNumber.Number;

                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                // On other systems the processor comes from sched_getcpu, and the thread id from a
                // native syscall whose result is cast down to int.
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();

                threadId = (int)CsvProvider.NativeMethods.syscall(186);
            }
        }

        // Time is taken in UTC here, so a row's timestamp is the moment of the call, not the
        // moment of the file write.
        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = DateTime.UtcNow,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = traceCategory,
            Level = level,
            Format = message
        });
    }

    /// <summary>
    /// Same capture as above, but args are stored for deferred formatting in OnItem.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void Enqueue(string traceCategory, int level, string format, object[] args)
    {
        int processorNumber, threadId;
        unsafe
        {
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER procNumber;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&procNumber);
                processorNumber = procNumber.Number;

                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();

                threadId = (int)CsvProvider.NativeMethods.syscall(186);
            }
        }

        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = DateTime.UtcNow,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = traceCategory,
            Level = level,
            Format = format,
            Args = args
        });
    }

    /// <summary>
    /// Same capture, with a trace context and no args, so the message is written verbatim.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void Enqueue(string traceCategory, int level, TC traceContext, string message)
    {
        int processorNumber, threadId;
        unsafe
        {
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER procNumber;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&procNumber);
                processorNumber = procNumber.Number;

                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();

                threadId = (int)CsvProvider.NativeMethods.syscall(186);
            }
        }

        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = DateTime.UtcNow,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = traceCategory,
            Level = level,
            Format = message,
            Tc = traceContext
        });
    }

    /// <summary>
    /// Same capture, with both a trace context and args for deferred formatting.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    private void Enqueue(string traceCategory, int level, TC traceContext, string format, object[] args)
    {
        int processorNumber, threadId;
        unsafe
        {
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER procNumber;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&procNumber);
                processorNumber = procNumber.Number;

                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();

                threadId = (int)CsvProvider.NativeMethods.syscall(186);
            }
        }
        
        m_queue.Enqueue(new AbqItem
        {
            Sequence = (uint)Interlocked.Increment(ref s_sequence),
            Time = DateTime.UtcNow,
            ProcessorNumber = processorNumber,
            ThreadId = threadId,
            ModuleName = m_moduleName,
            TraceCategory = traceCategory,
            Level = level,
            Format = format,
            Args = args,
            Tc = traceContext
        });
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        // A finalizer-path call stops here and leaves the queue, the writer and the shared table
        // untouched.
        if (disposing is false)
        {
            return;
        }

        try
        {
            // Swapping m_queue to null makes a second Dispose skip it; exceptions from the queue
            // are traced rather than thrown, so the writer is still released below.
            Interlocked.Exchange(ref m_queue, null)?.Dispose();
        }
        catch (Exception exception)
        {
            TraceModules.System.TraceError(exception.ToString());
        }

        // The exchange makes writer release run at most once per instance, even if Dispose is
        // called again.
        CsvProvider writer = Interlocked.Exchange(ref m_writer, null);
        if (writer is not null)
        {
            lock (s_backends)
            {
                if (s_backends.TryGetValue(writer.BaseFilePathName, out Backend backend))
                {
                    // Only the last provider using this file removes the table entry and disposes
                    // the shared writer; earlier ones just decrement the count.
                    if (--backend.RefCount == 0)
                    {
                        s_backends.Remove(backend.Writer.BaseFilePathName);

                        try
                        {
                            writer.Dispose();
                        }
                        catch (Exception exception)
                        {
                            TraceModules.System.TraceError(exception.ToString());
                        }
                    }
                }
            }
        }
    }
}
}
