/*
 * Moves trace messages off the calling thread: each trace call captures time, processor, thread
 * and category into an item, puts it on a shared background queue, and the queue's consumer
 * formats the item and hands it to a single console writer. The queue and writer are static, so
 * every instance of the class feeds the same queue and writer. InitializeProvider must run before
 * the enqueue methods are used, because it is what creates the queue; Create does this. Disposing
 * an instance tears the shared queue down first and disposes the writer only once the queue
 * reports it is disposed.
 */
namespace Obrotro.Diagnostics.Tracing
{
    using System.Globalization;
    using System.Runtime.CompilerServices;
    using System.Threading;
    using System;
    using System.Diagnostics;

    /// <summary>
    /// Queued console provider
    /// </summary>
    public class QueuedConsoleProvider : CtxTraceListener, ITraceProvider, ITraceProviderInfo, ITraceWriter
    {
        /// <summary>
        /// Shared by all instances and bumped with Interlocked.Increment, so concurrent callers
        /// each get a distinct value. The result is cast to uint, so past int.MaxValue (2147483647)
        /// the next value, int.MinValue, is read as 2147483648 in an unchecked context.
        /// </summary>
        private static int s_sequence;
        /// <summary>
        /// Read only when the queue is constructed, so changing QueueBufferSize after the first
        /// InitializeProvider has no effect on the queue already created.
        /// </summary>
        private static int m_queueBufferSize;

        /// <summary>
        /// Trace verbose
        /// </summary>
        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            // Unlike the private Enqueue overloads, these ITraceWriter entry points take time,
            // thread and processor from the caller and set no Args, so the message is written
            // literally rather than passed through string.Format.
            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = time,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = TraceCategory.Verbose,
                    Format = message,
                    Tc = traceContext,
                }
            );
        }

        /// <summary>
        /// Trace information
        /// </summary>
        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = time,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = TraceCategory.Information,
                    Format = message,
                    Tc = traceContext,
                }
            );
        }

        /// <summary>
        /// Trace warning
        /// </summary>
        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = time,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = TraceCategory.Warning,
                    Format = message,
                    Tc = traceContext,
                }
            );
        }

        /// <summary>
        /// Trace error
        /// </summary>
        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = time,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = TraceCategory.Error,
                    Format = message,
                    Tc = traceContext,
                }
            );
        }

        /// <summary>
        /// One queued trace record, built on the calling thread and read later on the queue's
        /// consumer thread.
        /// </summary>
        private sealed class AbqItem
        {
            public long Sequence;
            public DateTime Time;
            public int ProcessorNumber;
            public int ThreadId;
            public string ModuleName;
            public TraceCategory TraceCategory;
            public string Format;
            /// <summary>
            /// When null, OnItem writes Format as-is; when set, OnItem formats Format with it at
            /// dequeue time, so any objects it references are read then and not at the trace call.
            /// </summary>
            public object[] Args;
            public TC Tc;
        }

        /// <summary>
        /// Queue specialisation that writes every dequeued item to the shared ConsoleProvider.
        /// </summary>
        private sealed class Abq : Abq<AbqItem>
        {
            private readonly ConsoleProvider m_writer;

            /// <summary>
            /// The buffer size comes from the static m_queueBufferSize at construction time.
            /// </summary>
            public Abq(ConsoleProvider writer)
                : base(
                    m_queueBufferSize,
                    false,
                    false
                )
            {
                this.m_writer = writer;
            }

            /// <summary>
            /// Runs for each dequeued item and turns it into a single InternalWrite call on the
            /// console writer.
            /// </summary>
            protected override void OnItem(AbqItem abqItem)
            {
                // Formatting uses the invariant culture, so numbers and dates in args render the
                // same whatever the process culture.
                string message = abqItem.Args == null ? abqItem.Format : string.Format(CultureInfo.InvariantCulture, abqItem.Format, abqItem.Args);
                // Without a trace context, the method, headers, session and transaction columns
                // are passed as null.
                if (abqItem.Tc == null)
                    m_writer.InternalWrite(abqItem.Sequence, abqItem.Time, abqItem.ProcessorNumber, abqItem.ThreadId, LogFileProvider.ProcessId, CsvProvider.CurrentSessionId, abqItem.ModuleName, null, null, null, abqItem.TraceCategory, message, null);
                else
                {
                    // Parse returns the transaction id and fills session, method and headers; note
                    // InternalWrite takes them in the order method, headers, session, with the
                    // transaction id last.
                    var transactionId = abqItem.Tc.Parse(out string sessionId, out string method, out string headers);
                    m_writer.InternalWrite(abqItem.Sequence, abqItem.Time, abqItem.ProcessorNumber, abqItem.ThreadId, LogFileProvider.ProcessId, CsvProvider.CurrentSessionId, abqItem.ModuleName, method, headers, sessionId, abqItem.TraceCategory, message, transactionId);
                }
            }

            /// <summary>
            /// Flushing takes the writer's SyncRoot, the same lock object InitializeProvider holds
            /// on a provider, so a flush does not run in the middle of work done under that lock.
            /// </summary>
            protected override void OnFlush()
            {
                lock (m_writer.SyncRoot)
                    m_writer.FlushFile();
            }
        }

        /// <summary>
        /// Single queue shared by every instance; null until the first InitializeProvider and again
        /// after a Dispose that completes.
        /// </summary>
        private static Abq s_queue;
        /// <summary>
        /// Single console writer shared by every instance and used as the queue's output.
        /// </summary>
        private static ConsoleProvider s_writer;

        /// <summary>
        /// Create
        /// </summary>
        /// <param name="name">name</param>
        /// <returns>queued console provider</returns>
        public static QueuedConsoleProvider Create(string name)
        {
            // Returns the listener already registered under this name; the cast throws if that
            // name is registered to a different CtxTraceListener type.
            if (LookupInstance<CtxTraceListener>(name, out var traceListener))
                return (QueuedConsoleProvider)traceListener;

            // A new provider is initialised at once with a context that has no setting getter of
            // its own.
            var provider = new QueuedConsoleProvider(name);
            var ctx = new SettingGetterContext(provider, null);
            provider.InitializeProvider(ctx, false);

            return provider;
        }

        /// <summary>
        /// QueuedConsoleProvider default constructor
        /// </summary>
        public QueuedConsoleProvider()
        { }

        /// <summary>
        /// Create an instance of the QueuedConsoleProvider class.
        /// </summary>
        /// <param name="name">Name of provider.</param>
        public QueuedConsoleProvider(string name)
            : base(name)
        { }

        /// <summary>
        /// Supported attributes
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            return CsvProvider.SupportedAttributes;
        }

        /// <summary>
        /// Initialize provider
        /// </summary>
        /// <param name="context">context</param>
        /// <param name="isListener">is listener</param>
        /// <returns>trace listener</returns>
        protected internal override CtxTraceListener InitializeProvider(SettingGetterContext context, bool isListener)
        {
            // Thrown before any lock is taken, so a null context never leaves partial state
            // behind.
            if (context == null)
                throw new ArgumentNullException("context");

            // Holding the instance SyncRoot makes the m_initialized check and base initialisation
            // one step, so concurrent calls initialise once.
            lock (SyncRoot)
            {
                // A second call returns early and does not touch the shared writer or queue.
                if (m_initialized)
                    return this;

                base.InitializeProvider(context, isListener);

                // Fixed name under which the shared writer is registered, so all instances find
                // the same one.
                string name = "~QueuedConsoleProvider~Writer";
                lock (s_instances)
                {
                    // The writer is created only if no listener with that name is registered;
                    // otherwise s_writer is left as it is.
                    if (!LookupInstance<CtxTraceListener>(name, out var traceListener))
                    {
                        s_writer = new ConsoleProvider(name);
                        // DisposeOnExit is forced to false for the writer, leaving its disposal to
                        // Dispose below, after the queue that feeds it is gone.
                        s_writer.InitializeProvider(new SettingGetterContext(context.Provider, context.SettingGetter.With("DisposeOnExit", bool.FalseString)), isListener);
                    }

                    // The factory reads s_writer when invoked, so it must run after the writer is
                    // assigned above; both steps happen under the s_instances lock that Dispose
                    // also takes.
                    Abq<AbqItem>.GetInstance(ref s_queue, () =>
                    {
                        return new Abq(s_writer);
                    });
                }
            }

            return this;
        }

        /// <summary>
        /// Writer
        /// </summary>
        public ConsoleProvider Writer
        {
            get
            {
                // Returns the shared writer, not one owned by this instance; null before
                // initialisation or after a full Dispose.
                return s_writer;
            }
        }

        public static int QueueBufferSize
        {
            get
            {
                return m_queueBufferSize;
            }
            set
            {
                // Negative values are clamped, so setting -5 stores 0.
                m_queueBufferSize = Math.Max(0, value);
            }
        }

        public void QueueExit(int millisecondsTimeout)
        {
            // Does nothing if the queue has not been created or has already been released by
            // Dispose.
            s_queue?.Exit(millisecondsTimeout);
        }

        public void QueueWait(int millisecondsTimeout)
        {
            // Same null guard as QueueExit; the timeout is passed through unchanged.
            s_queue?.Wait(millisecondsTimeout);
        }

        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            // Every exception is swallowed, so a failure while tracing never reaches code writing
            // through the System.Diagnostics listener path.
            try
            {
                InitializeListenerIfNeeded();
                // Initialisation runs first because a listener created from configuration may not
                // have gone through Create, and Enqueue needs s_queue.
                this.Enqueue(traceCategory, message);
            }
            catch
            {
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            this.Enqueue(TraceCategory.Verbose, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Verbose, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            this.Enqueue(TraceCategory.Information, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Information, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            this.Enqueue(TraceCategory.Warning, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Warning, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            this.Enqueue(TraceCategory.Error, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Error, format, args);
        }

        /// <summary>
        /// With no argument, CallerMemberName fills message with the calling member's name, giving
        /// one entry/exit line per call.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName] string message = "")
        {
            this.Enqueue(TraceCategory.EntryExit, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            this.Enqueue(TraceCategory.EntryExit, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            this.Enqueue(TraceCategory.Performance, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Performance, format, args);
        }

        /// <summary>
        /// These overloads add a trace context, which OnItem later parses into session, method,
        /// headers and transaction columns.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            this.Enqueue(TraceCategory.Verbose, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Verbose, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            this.Enqueue(TraceCategory.Information, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Information, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            this.Enqueue(TraceCategory.Warning, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Warning, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            this.Enqueue(TraceCategory.Error, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Error, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName] string message = "")
        {
            this.Enqueue(TraceCategory.EntryExit, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            this.Enqueue(TraceCategory.EntryExit, traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            this.Enqueue(TraceCategory.Performance, traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            this.Enqueue(TraceCategory.Performance, traceContext, format, args);
        }

        /// <summary>
        /// Captures processor and thread here on the caller's thread, since by the time the
        /// consumer writes the item it runs on a different thread.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(TraceCategory traceCategory, string message)
        {
            int processorNumber, threadId;
            // On Windows the processor number comes from the Number field of the PROCESSOR_NUMBER
            // struct that GetCurrentProcessorNumberEx fills on the stack.
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pn;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pn);
                processorNumber = pn.Number;
                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                // Elsewhere sched_getcpu gives the processor and the result of syscall(186) is
                // stored as the thread id.
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();
                threadId = CsvProvider.NativeMethods.syscall(186);
            }

            // The timestamp is DateTime.UtcNow taken now, so the output shows when the event
            // happened, not when the queue got to it; s_queue must already exist or this call
            // throws.
            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = DateTime.UtcNow,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = traceCategory,
                    Format = message,
                }
            );
        }

        /// <summary>
        /// Same as the message overload but also stores args, so formatting is deferred to OnItem
        /// on the consumer.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(TraceCategory traceCategory, string format, object[] args)
        {
            int processorNumber, threadId;
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pn;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pn);
                processorNumber = pn.Number;
                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();
                threadId = CsvProvider.NativeMethods.syscall(186);
            }

            // Only the reference to args is stored, so changing the array's elements before the
            // item is consumed changes what gets written.
            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = DateTime.UtcNow,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = traceCategory,
                    Format = format,
                    Args = args,
                }
            );
        }

        /// <summary>
        /// Same capture as the plain message overload, with the trace context attached for OnItem
        /// to parse.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(TraceCategory traceCategory, TC traceContext, string message)
        {
            int processorNumber, threadId;
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pn;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pn);
                processorNumber = pn.Number;
                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();
                threadId = CsvProvider.NativeMethods.syscall(186);
            }

            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = DateTime.UtcNow,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = traceCategory,
                    Format = message,
                    Tc = traceContext,
                }
            );
        }

        /// <summary>
        /// Combines deferred formatting with a trace context; both are resolved in OnItem.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private unsafe void Enqueue(TraceCategory traceCategory, TC traceContext, string format, object[] args)
        {
            int processorNumber, threadId;
            if (Os.IsWindows)
            {
                CsvProvider.NativeMethods.PROCESSOR_NUMBER pn;
                CsvProvider.NativeMethods.GetCurrentProcessorNumberEx(&pn);
                processorNumber = pn.Number;
                threadId = CsvProvider.NativeMethods.GetCurrentThreadId();
            }
            else
            {
                processorNumber = CsvProvider.NativeMethods.sched_getcpu();
                threadId = CsvProvider.NativeMethods.syscall(186);
            }

            s_queue.Enqueue(
                new AbqItem
                {
                    Sequence = (uint)Interlocked.Increment(ref s_sequence),
                    Time = DateTime.UtcNow,
                    ProcessorNumber = processorNumber,
                    ThreadId = threadId,
                    ModuleName = this.m_moduleName,
                    TraceCategory = traceCategory,
                    Format = format,
                    Args = args,
                    Tc = traceContext,
                }
            );
        }

        /// <summary>
        /// Dispose
        /// </summary>
        /// <param name="disposing">disposing</param>
        protected override void Dispose(bool disposing)
        {
            // Base disposal always runs; the shared queue and writer are released only on the
            // explicit disposing path.
            base.Dispose(disposing);
            if (!disposing)
                return;

            // Uses the same lock as InitializeProvider, so the shared queue cannot be torn down
            // while another instance is creating it.
            lock (s_instances)
            {
                if (s_queue != null)
                {
                    try
                    {
                        s_queue.Dispose();
                    }
                    catch (Exception e)
                    {
                        TraceModules.System.TraceError(e.ToString());
                    }

                    // The writer is disposed only after the queue reports disposal, so nothing
                    // still queued is delivered to a disposed writer; if queue disposal failed,
                    // both stay in place.
                    if (s_queue.IsDisposed)
                    {
                        // Clearing the field makes QueueExit and QueueWait no-ops and lets a later
                        // InitializeProvider build a new queue.
                        s_queue = null;
                        try
                        {
                            s_writer.Dispose();
                        }
                        catch (Exception e)
                        {
                            TraceModules.System.TraceError(e.ToString());
                        }
                    }
                }
            }
        }
    }

}
