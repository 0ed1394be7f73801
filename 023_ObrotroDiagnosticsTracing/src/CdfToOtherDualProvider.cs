using System;
using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// This is used to replicate trace output to various logging systems.
    /// </summary>
    internal class CdfToOtherDualProvider : CdfProvider, ITraceProvider, ITraceProviderInfo, IReplicatingProvider
    {
        /// <summary>
        /// Replicating provider
        /// </summary>
        private ITraceProvider m_replicateToProvider;

        /// <summary>
        /// Create the replicating provider
        /// </summary>
        public CdfToOtherDualProvider()
        {
        }

        /// <summary>
        /// Create the replicating provider
        /// </summary>
        /// <param name="name">Provider name</param>
        public CdfToOtherDualProvider(string name) : base(name)
        {
        }
        /// <summary>
        /// Provider to which events should be replicated
        /// </summary>
        public ITraceProvider ReplicateToProvider
        {
            get
            {
                return m_replicateToProvider;
            }
            set
            {
                // Assigning the instance already held returns early, so re-setting the same
                // provider does nothing.
                if (ReferenceEquals(m_replicateToProvider, value))
                {
                    return;
                }
                // Null is accepted and switches replication off; every trace method checks for
                // null before forwarding.
                m_replicateToProvider = value;
            }
        }

        /// <summary>
        /// Called when the provider is disposed
        /// </summary>
        /// <param name="disposing">True if Dispose() has been called otherwise false</param>
        protected override void Dispose(bool disposing)
        {
            // Only explicit disposal clears the replica; the finalizer path leaves the reference
            // alone and goes straight to the base.
            if (disposing)
            {
                // Taking SyncRoot and checking IsDisposed makes a second Dispose call skip the
                // clearing step.
                lock (SyncRoot)
                {
                    if (!IsDisposed)
                    {
                        // This only drops the reference; the replica is never disposed here, so
                        // whoever supplied it keeps ownership of it.
                        ReplicateToProvider = null;
                    }
                }
            }

            // The base runs after the replica is detached, so the native side is torn down last,
            // and it runs whether disposing is true or false.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Send trace verbose message
        /// </summary>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(String message)
        {
            // The native write always comes first, so the native channel still gets the message
            // even when the replica is null or throws.
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, message);

            // The field is read twice without SyncRoot, so a replica cleared by another thread
            // between the check and the call can lead to a null reference.
            if (m_replicateToProvider != null)
            {
                // The replica receives the same message text, so both outputs match.
                m_replicateToProvider.TraceVerbose(message);
            }
        }

        /// <summary>
        /// Send trace verbose message
        /// </summary>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(String format, params Object[] args)
        {
            // The message is formatted once with the invariant culture, so numbers and dates look
            // the same in both outputs whatever the thread culture. A null format or a placeholder
            // index beyond args throws here, before anything is written.
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, message);

            if (m_replicateToProvider != null)
            {
                // The formatted text is forwarded rather than format and args, so the replica
                // neither formats again nor sees the arguments.
                m_replicateToProvider.TraceVerbose(message);
            }
        }

        /// <summary>
        /// Send trace information message
        /// </summary>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(String message)
        {
            // Every severity uses a fixed pair of arguments to Write: 1024/6 verbose, 2/5
            // information, 64/2 warning, 1/1 error, 8/8 entry/exit, 16/7 performance. A change to
            // one overload must be made in all four overloads of that severity.
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceInformation(message);
            }
        }

        /// <summary>
        /// Send trace information message
        /// </summary>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceInformation(message);
            }
        }

        /// <summary>
        /// Send trace warning message
        /// </summary>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(String message)
        {
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceWarning(message);
            }
        }

        /// <summary>
        /// Send trace warning message
        /// </summary>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceWarning(message);
            }
        }

        /// <summary>
        /// Send trace error message
        /// </summary>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(String message)
        {
            // Errors use the same pair, 1/1, here and in the three other error overloads.
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceError(message);
            }
        }

        /// <summary>
        /// Send trace error message
        /// </summary>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceError(message);
            }
        }

        /// <summary>
        /// Send trace enry/exit message
        /// </summary>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit([CallerMemberName]String message = "")
        {
            // With no argument, the compiler supplies the caller's member name as the message, so
            // the same text goes to both outputs.
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceEntryExit(message);
            }
        }

        /// <summary>
        /// Send trace enry/exit message
        /// </summary>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(String format, params Object[] args)
        {
            // Because this overload takes params, a call with a single string argument binds to
            // the CallerMemberName overload, not to this one.
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceEntryExit(message);
            }
        }

        /// <summary>
        /// Send trace performance message
        /// </summary>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(String message)
        {
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TracePerformance(message);
            }
        }

        /// <summary>
        /// Send trace performance message
        /// </summary>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TracePerformance(message);
            }
        }

        /// <summary>
        /// Send trace verbose message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, String message)
        {
            // The context overloads pass the trace context to both the native write and the
            // replica, and keep the same argument pairs as the overloads without a context.
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceVerbose(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace verbose message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Verbose, CdfProviderSeverities.Verbose, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceVerbose(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace information message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceInformation(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace information message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Information, CdfProviderSeverities.Information, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceInformation(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace warning message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceWarning(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace warning message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Warning, CdfProviderSeverities.Warning, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceWarning(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace error message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceError(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Error, CdfProviderSeverities.Error, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceError(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace enry/exit message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [CallerMemberName]String message = "")
        {
            // When the message is left out, the caller's member name is again supplied and goes
            // out together with the context.
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceEntryExit(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace enry/exit message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.EntryExit, CdfProviderSeverities.EntryExit, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TraceEntryExit(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace performance message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="message">Message to be traced</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, String message)
        {
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TracePerformance(traceContext, message);
            }
        }

        /// <summary>
        /// Send trace performance message
        /// </summary>
        /// <param name="traceContext">Tracing context</param>
        /// <param name="format">Message format</param>
        /// <param name="args">Variables for message format</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, String format, params Object[] args)
        {
            var message = String.Format(System.Globalization.CultureInfo.InvariantCulture, format, args);
            Write(CdfProviderCategories.Performance, CdfProviderSeverities.Performance, traceContext, message);

            if (m_replicateToProvider != null)
            {
                m_replicateToProvider.TracePerformance(traceContext, message);
            }
        }
    }
}
