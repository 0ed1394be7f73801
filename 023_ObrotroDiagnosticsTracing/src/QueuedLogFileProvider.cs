using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Runtime.CompilerServices;
#if NET45
using System.Runtime.ExceptionServices;
#endif
using System.Runtime.InteropServices;
using System.Threading;
#if NET461
using System.Web;
#endif

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// This provider writes the trace data to a queue and a background thread is processing the queue and writes to the
    /// log file.
    /// </summary>
    public class QueuedLogFileProvider : CtxTraceListener, ITraceProvider, ITraceProviderInfo, ITraceWriter
    {
        private sealed class AbqItem
        {
            public DateTime Time;
            public string ModuleName;
            public string TraceCategory;
            public string Format;
            public object[] Args;
            public TC Tc;
        }

        private sealed class Abq : Abq<AbqItem>
        {
            private readonly LogFileProvider m_writer;

            public Abq(LogFileProvider writer) : base(m_queueBufferSize)
            {
                AutoFlush = false;
                m_writer = writer;
            }

            protected override void OnItem(AbqItem abqItem)
            {
                var text = abqItem.Args == null ? abqItem.Format : string.Format(CultureInfo.InvariantCulture, abqItem.Format, abqItem.Args);
                if (abqItem.Tc == null)
                {
                    m_writer.InternalWrite(abqItem.Time, abqItem.ModuleName, abqItem.TraceCategory, text, null);
                }
                else
                {
                    var id = abqItem.Tc.Parse(out _, out _, out _);

                    m_writer.InternalWrite(abqItem.Time, abqItem.ModuleName, abqItem.TraceCategory, text, id);
                }
            }

            protected override void OnFlush()
            {
                lock (m_writer.SyncRoot)
                {
                    m_writer.FlushFile();
                }
            }
        }

        private static readonly Dictionary<string, Backend> s_backends = new Dictionary<string, Backend>(StringComparer.Ordinal);
        private static int m_queueBufferSize;

        private sealed class Backend
        {
            public LogFileProvider Writer;
            public int RefCount;
            public Abq Queue;
        }

        private Abq m_queue;
        private LogFileProvider m_writer;

        #region ITraceWriter members

        void ITraceWriter.TraceVerbose(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = time,
                ModuleName = m_moduleName,
                TraceCategory = "Verbose",
                Format = message,
                Tc = traceContext,
            });
        }

        void ITraceWriter.TraceInformation(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = time,
                ModuleName = m_moduleName,
                TraceCategory = "Information",
                Format = message,
                Tc = traceContext,
            });
        }

        void ITraceWriter.TraceWarning(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = time,
                ModuleName = m_moduleName,
                TraceCategory = "Warning",
                Format = message,
                Tc = traceContext,
            });
        }

        void ITraceWriter.TraceError(TC traceContext, string message, DateTime time, int threadId, int processorNumber)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = time,
                ModuleName = m_moduleName,
                TraceCategory = "Error",
                Format = message,
                Tc = traceContext,
            });
        }

        #endregion

        #region TraceSource members

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            Enqueue("Verbose", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
            Enqueue("Verbose", format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            Enqueue("Information", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
            Enqueue("Information", format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            Enqueue("Warning", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
            Enqueue("Warning", format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            Enqueue("Error", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
            Enqueue("Error", format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            Enqueue("EntryExit", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
            Enqueue("EntryExit", format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            Enqueue("Performance", message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
            Enqueue("Performance", format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            Enqueue("Verbose", traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
            Enqueue("Verbose", traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            Enqueue("Information", traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
            Enqueue("Information", traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            Enqueue("Warning", traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
            Enqueue("Warning", traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            Enqueue("Error", traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
            Enqueue("Error", traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [System.Runtime.CompilerServices.CallerMemberName] string message = "")
        {
            Enqueue("EntryExit", traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
            Enqueue("EntryExit", traceContext, format, args);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            Enqueue("Performance", traceContext, message);
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
            Enqueue("Performance", traceContext, format, args);
        }

        #endregion

        #region Constructors

        public QueuedLogFileProvider()
        {
        }

        public QueuedLogFileProvider(string name) : base(name)
        {
        }

        #endregion

        #region CtxTraceListener overrides

        protected override string[] GetSupportedAttributes()
        {
            return LogFileProvider.SupportedAttributes;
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

                var base_name = this.Name + "~Writer";

                CtxTraceListener impl;
                if (LookupInstance(base_name, out impl))
                    m_writer = (LogFileProvider)impl;
                else
                    m_writer = new LogFileProvider(base_name);

                m_writer.BuildBaseFileName(context);

                lock (s_backends)
                {
                    Backend be;

                    if (s_backends.TryGetValue(m_writer.BaseFilePathName, out be))
                    {
                        m_queue = Abq.GetInstance(ref be.Queue, () => new Abq(be.Writer));

                        Interlocked.Exchange(ref m_writer, be.Writer)?.Dispose();

                        ++be.RefCount;
                    }
                    else
                    {
                        // initialize the log file provider should it be the first one
                        m_writer.InitializeProvider(new SettingGetterContext(
                            context.Provider, context.SettingGetter
                            .With("DisposeOnExit", bool.FalseString)
                            .Default("processSafe", bool.FalseString)
                        ), isListener);

                        be = new Backend
                        {
                            Writer = m_writer,
                            RefCount = 1
                        };

                        m_queue = Abq.GetInstance(ref be.Queue, () => new Abq(m_writer));

                        if (m_writer.IsThreadSafe)
                        {
                            m_queue.AutoFlush = false;
                        }

                        s_backends.Add(m_writer.BaseFilePathName, be);
                    }
                }
            }

            return this;
        }


        #endregion

        #region Public properties/methods

        public LogFileProvider Writer
        {
            get
            {
                return m_writer;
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
                m_queueBufferSize = Math.Max(0, value);
            }
        }

        public void QueueExit(int millisecondsTimeout)
        {
            m_queue?.Exit(millisecondsTimeout);
        }

        public void QueueWait(int millisecondsTimeout)
        {
            m_queue?.Wait(millisecondsTimeout);
        }

        #endregion

        #region overrides

        public override void ListenerWrite(TraceEventCache eventCache, string source, TraceCategory traceCategory, string message)
        {
            try
            {
                InitializeListenerIfNeeded();

                Enqueue(traceCategory.Name, message);
            }
            catch
            {
            }
        }
        #endregion

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Enqueue(string traceCategory, string message)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = DateTime.UtcNow,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
                Format = message,
            });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Enqueue(string traceCategory, string format, object[] args)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = DateTime.UtcNow,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
                Format = format,
                Args = args,
            });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Enqueue(string traceCategory, TC traceContext, string message)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = DateTime.UtcNow,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
                Format = message,
                Tc = traceContext,
            });
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        private void Enqueue(string traceCategory, TC traceContext, string format, object[] args)
        {
            m_queue.Enqueue(new AbqItem
            {
                Time = DateTime.UtcNow,
                ModuleName = m_moduleName,
                TraceCategory = traceCategory,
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
                try
                {
                    Interlocked.Exchange(ref m_queue, null)?.Dispose();
                }
                catch (Exception ex)
                {
                    TraceModules.System.TraceError(ex.ToString());
                }

                var w = Interlocked.Exchange(ref m_writer, null);
                if (w != null)
                {
                    lock (s_backends)
                    {
                        if (s_backends.TryGetValue(w.BaseFilePathName, out var be))
                        {
                            var c = --be.RefCount;
                            if (c == 0)
                            {
                                s_backends.Remove(be.Writer.BaseFilePathName);

                                try
                                {
                                    w.Dispose();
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
}
