using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;


namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Performance Tracker base class, which extends Stopwatch class. Please use derivatives such as TraceProviderStopwatch.
    /// </summary>
    public abstract class PerformanceTracker : Stopwatch
    {
        /// <summary>Provider in-use</summary>
        internal ITraceProvider m_provider;

        /// <summary>Trace context for the trace written when the tracker completes. When null, the provider's default context is used</summary>
        internal TC m_traceContext;

        /// <summary>Tracing message to be displayed when the Performance Tracker completes. Note: use string "{Elapsed}" as placeholder for elapsed time.</summary>
        internal string m_message;

        /// <summary>Optional tracing arguments</summary>
        internal Object[] m_args;

        /// <summary>Alternative to string message + string arguments is to use delegate, which returns a constructed string (or NULL).</summary>
        internal PostStopAction m_postStopAction;


        /// <summary>Starts tracking with a message.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="message">Tracing message to be displayed when the Performance Tracker completes. Note: use string "{Elapsed}" as placeholder for elapsed time.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected PerformanceTracker(ITraceProvider traceProvider, String message)
        {
            // The provider is not null-checked; a null provider only fails when Dispose writes the
            // trace.
            m_provider = traceProvider;
            m_message = message;

            // Timing starts last, so field assignment is not included in the measured time.
            Start();
        }


        /// <summary>Starts tracking with a formatted message.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="format">Tracing message, using standard framework formatting</param>
        /// <param name="args">Optional tracing arguments to the formatted string</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected PerformanceTracker(ITraceProvider traceProvider, String format, params Object[] args)
        {
            m_provider = traceProvider;
            m_message = format;
            // With args present, Dispose replaces "{{Elapsed}}" instead of "{Elapsed}", because
            // the text is then used as a format string.
            m_args = args;

            Start();
        }

        /// <summary>This constructor is used only when PostStopAction is used.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="postStopAction">Alternative to string message + string arguments is to use delegate, which returns a constructed string (or NULL).</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected PerformanceTracker(ITraceProvider traceProvider, PostStopAction postStopAction)
        {
            m_provider = traceProvider;
            m_postStopAction = postStopAction;

            Start();
        }

        /// <summary>This constructor is used when a TraceContext is specified</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="traceContext">Trace context for the completion trace</param>
        /// <param name="message">Tracing message to be displayed when the Performance Tracker completes. Note: use string "{Elapsed}" as placeholder for elapsed time.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected PerformanceTracker(ITraceProvider traceProvider, TC traceContext, String message)
        {
            m_provider = traceProvider;
            m_traceContext = traceContext;
            m_message = message;
            
            Start();
        }


        /// <summary>This constructor is used when a TraceContext and a formatted message are specified.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="format">Tracing message, using standard framework formatting</param>
        /// <param name="traceContext">Trace context for the completion trace</param>
        /// <param name="args">Optional tracing arguments</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected PerformanceTracker(ITraceProvider traceProvider, TC traceContext, String format, params Object[] args)
        {
            m_provider = traceProvider;
            m_traceContext = traceContext;
            m_message = format;
            m_args = args;

            Start();
        }


        /// <summary>This constructor is used when a TraceContext and a PostStopAction are specified.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="traceContext">Trace context for the completion trace</param>
        /// <param name="postStopAction">Alternative to string message + string arguments is to use delegate, which returns a constructed string (or NULL).</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        protected PerformanceTracker(ITraceProvider traceProvider, TC traceContext, PostStopAction postStopAction)
        {
            m_provider = traceProvider;
            m_traceContext = traceContext;
            m_postStopAction = postStopAction;

            Start();
        }


        /// <summary>
        /// Restarts the PerformanceTracker.
        /// </summary>
        /// <returns>The PerformanceTracker itself for chaining.</returns>
        public PerformanceTracker Restart()
        {
            // Stopwatch.Restart is hidden by this method, which returns the tracker for chaining;
            // the message and provider are kept.
            Reset();
            Start();

            return this;
        }


        /// <summary>
        /// Cancels all tracing and stops the tracker.
        /// </summary>
        public void Cancel()
        {
            // With action and message cleared, Dispose writes nothing. Args and trace context are
            // left in place but unused.
            m_postStopAction = null;
            m_message = null;
            m_provider = null;
            Stop();
        }


        /// <summary>Standard tracing Message</summary>
        public string Message
        {
            get { return m_message; }
        }

        /// <summary>Trace context used for the completion trace.</summary>
        public TC TraceContext
        {
            get { return m_traceContext; }
            set { m_traceContext = value; }
        }

        /// <summary>Standard PostStopAction</summary>
        public PostStopAction PostStopAction
        {
            get { return m_postStopAction; }
        }
    }


    /// <summary>
    /// TraceProvider.Stopwatch measures elapsed time and writes a performance trace when disposed.
    /// </summary>
    public sealed class TraceProviderStopwatch : PerformanceTracker, IDisposable
    {
        #region constructors (as a copy from PerformanceTracker)
        /// <summary>Starts tracking with a message.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="message">Tracing message to be displayed when the Performance Tracker completes. Note: use string "{Elapsed}" as placeholder for elapsed time.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderStopwatch(ITraceProvider traceProvider, String message)
            : base(traceProvider, message)
        {
        }


        /// <summary>Starts tracking with a formatted message.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="format">Tracing message, using standard framework formatting</param>
        /// <param name="args">Optional tracing arguments to the formatted string</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderStopwatch(ITraceProvider traceProvider, String format, params Object[] args)
            : base(traceProvider, format, args)
        {
        }

        /// <summary>This constructor is used only when PostStopAction is used.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="postStopAction">Alternative to string message + string arguments is to use delegate, which returns a constructed string (or NULL).</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderStopwatch(ITraceProvider traceProvider, PostStopAction postStopAction)
            : base(traceProvider, postStopAction)
        {
        }

        /// <summary>This constructor is used when a TraceContext is specified</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="traceContext">Trace context for the completion trace</param>
        /// <param name="message">Tracing message to be displayed when the Performance Tracker completes. Note: use string "{Elapsed}" as placeholder for elapsed time.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderStopwatch(ITraceProvider traceProvider, TC traceContext, String message)
            : base(traceProvider, traceContext, message)
        {
        }


        /// <summary>This constructor is used when a TraceContext and a formatted message are specified.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="format">Tracing message, using standard framework formatting</param>
        /// <param name="traceContext">Trace context for the completion trace</param>
        /// <param name="args">Optional tracing arguments</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderStopwatch(ITraceProvider traceProvider, TC traceContext, String format, params Object[] args)
            : base(traceProvider, traceContext, format, args)
        {
        }

        /// <summary>This constructor is used when a TraceContext and a PostStopAction are specified.</summary>
        /// <param name="traceProvider">The standard trace provider, obtained from ITraceProviderFactory.TraceProvider</param>
        /// <param name="traceContext">Trace context for the completion trace</param>
        /// <param name="postStopAction">Alternative to string message + string arguments is to use delegate, which returns a constructed string (or NULL).</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        internal TraceProviderStopwatch(ITraceProvider traceProvider, TC traceContext, PostStopAction postStopAction)
            : base(traceProvider, traceContext, postStopAction)
        {
        }
        #endregion


        /// <summary>Stops the TraceProvider Stopwatch and writes the performance trace.</summary>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void Dispose()
        {
            // Stop performance tracker
            Stop();

            // A delegate takes precedence over the message; when it returns null nothing is
            // written and the message is not used as a fallback.
            if (m_postStopAction != null)
            {
                // Elapsed is frozen by the Stop above, so the delegate sees the final duration.
                string actionMessage = m_postStopAction(this);
                if (actionMessage != null)
                {
                    if (m_traceContext == null)
                    {
                        m_provider.TracePerformance(actionMessage);
                    }
                    else
                    {
                        m_provider.TracePerformance(m_traceContext, actionMessage);
                    }
                    return;
                }
            }
            else if (m_message != null)
            {
                // Place Elapsed to message
                if (m_args == null)
                {
                    if (m_traceContext == null)
                    {
                        // Example: "Load took {Elapsed}" after 1.5 s gives "Load took
                        // 00:00:01.5000000" via TimeSpan.ToString.
                        m_provider.TracePerformance(m_message.Replace("{Elapsed}", Elapsed.ToString()));
                    }
                    else
                    {
                        m_provider.TracePerformance(m_traceContext, m_message.Replace("{Elapsed}", Elapsed.ToString()));
                    }
                }
                else
                {
                    if (m_traceContext == null)
                    {
                        // The doubled braces survive formatting as literal text only when not
                        // replaced; after this replacement the elapsed value is inserted before
                        // the args are applied.
                        m_provider.TracePerformance(m_message.Replace("{{Elapsed}}", Elapsed.ToString()), m_args);
                    }
                    else
                    {
                        m_provider.TracePerformance(m_traceContext, m_message.Replace("{{Elapsed}}", Elapsed.ToString()), m_args);
                    }
                }
            }
        }
    }
}
