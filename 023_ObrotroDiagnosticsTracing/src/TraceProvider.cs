using System;
using System.Collections.Concurrent;
using System.Globalization;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// EntryExitTracker base class (used to trace other classes).
    /// </summary>
    public abstract class EntryExitTracker: IDisposable
    {
        internal ITraceProvider m_provider;
        internal TC m_traceContext;
        internal string m_message;

        /// <summary>
        /// EntryExitTracker base constructor (used to trace other classes).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected EntryExitTracker(ITraceProvider traceProvider, [CallerMemberName] string message = "")
        {
            m_provider   = traceProvider;
            m_message = message;
        }

        /// <summary>
        /// EntryExitTracker base constructor (used to trace other classes).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected EntryExitTracker(ITraceProvider traceProvider, string format, params object[] args)
        {
            m_provider   = traceProvider;
            // Formatted once at construction with the invariant culture, so the text does not
            // depend on the current thread culture.
            m_message = string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>
        /// EntryExitTracker base constructor (used to trace other classes).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected EntryExitTracker(ITraceProvider traceProvider, TC traceContext, [CallerMemberName] string message = "")
        {
            m_provider   = traceProvider;
            m_traceContext = traceContext;
            m_message = message;
        }

        /// <summary>
        /// EntryExitTracker base constructor (used to trace other classes).
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected EntryExitTracker(ITraceProvider traceProvider, TC traceContext, string format, params object[] args)
        {
            m_provider   = traceProvider;
            m_traceContext = traceContext;
            m_message = string.Format(CultureInfo.InvariantCulture, format, args);
        }

        /// <summary>Entry exit tracker message.</summary>
        public string Message
        {
            get { return m_message; }
        }

        /// <summary>Entry exit tracker context.</summary>
        public TC TraceContext
        {
            get { return m_traceContext; }
            set { m_traceContext = value; }
        }

        #region IDisposable

        /// <summary>
        /// Does nothing; the derived TraceProviderEntryExit has its own public Dispose that writes
        /// the exit trace.
        /// </summary>
        void IDisposable.Dispose()
        {
        }

        #endregion
    }

    /// <summary>
    /// Traces the exit part of the Entry-Exit pattern:
    /// Exit trace is produced when Dispose() is called.
    /// This class is not thread safe (should not be shared between threads).
    /// </summary>
    public sealed class TraceProviderEntryExit: EntryExitTracker, IDisposable
    {
        /// <summary>
        /// TraceProviderEntryExit constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderEntryExit(ITraceProvider traceProvider, [CallerMemberName] string message = "")
            : base(traceProvider, message)
        {
        }

        /// <summary>
        /// TraceProviderEntryExit constructor.
        /// </summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderEntryExit(ITraceProvider traceProvider, TC traceContext, [CallerMemberName] string message = "")
            : base(traceProvider, traceContext, message)
        {
        }

        /// <summary>Exits the entry-exit object.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Dispose()
        {
            // A tracker made without a context writes through the overload without a context
            // rather than passing null.
            if (m_traceContext == null)
            {
                // Each Dispose call writes another exit line; nothing guards against a second
                // call.
                m_provider.TraceEntryExit("Exit: " + m_message);
            }
            else
            {
                m_provider.TraceEntryExit(m_traceContext, "Exit: " + m_message);
            }
        }
    }

}
