namespace Obrotro.Diagnostics.Tracing
{
    using System;
    using System.Runtime.CompilerServices;
    using Obrotro.Diagnostics.Tracing;

    /// <summary>
    /// Interface ITraceProviderInfo
    /// </summary>
    public interface ITraceProviderInfo
    {
        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        string ModuleName { get; }

        /// <summary>
        /// Gets the module unique identifier.
        /// </summary>
        /// <value>The module unique identifier.</value>
        string ModuleGuid { get; }
    }

    /// <summary>
    /// Internal class to forward custom providers to an <see cref="AppDomain"/>.
    /// </summary>
    [Serializable]
    internal sealed class AppDomainForwarder : ITraceProvider, ITraceProviderInfo
    {
        /// <summary>
        /// The forwarder is a MarshalByRefObject, so when this serializable wrapper is copied into
        /// another application domain, the field carries a proxy and the calls run against the
        /// provider in the domain that created it.
        /// </summary>
        private readonly Forwarder m_forwarder;

        /// <summary>
        /// Initializes a new instance of the <see cref="AppDomainForwarder"/> class.
        /// </summary>
        /// <param name="provider">The provider being wrapped.</param>
        public AppDomainForwarder(ITraceProvider provider)
        {
            m_forwarder = new Forwarder(provider);
        }

        /// <summary>
        /// Serializable here has no effect on how it crosses domains, since a MarshalByRefObject is
        /// marshaled by reference as a proxy.
        /// </summary>
        [Serializable]
        private sealed class Forwarder : MarshalByRefObject
        {
            /// <summary>
            /// The provider is held only in the domain that created the forwarder; it does not need
            /// to be serializable itself.
            /// </summary>
            private readonly ITraceProvider m_provider;

            public Forwarder(ITraceProvider provider)
            {
                m_provider = provider;
            }

            public string ModuleName
            {
                get
                {
                    return m_provider.ModuleName;
                }
            }

            public string ModuleGuid
            {
                get
                {
                    return m_provider.ModuleGuid;
                }
            }

            public void TraceVerbose(string message)
            {
                m_provider.TraceVerbose(message);
            }

            public void TraceInformation(string message)
            {
                m_provider.TraceInformation(message);
            }

            public void TraceWarning(string message)
            {
                m_provider.TraceWarning(message);
            }

            public void TraceError(string message)
            {
                m_provider.TraceError(message);
            }

            public void TraceEntryExit(string message)
            {
                m_provider.TraceEntryExit(message);
            }

            public void TracePerformance(string message)
            {
                m_provider.TracePerformance(message);
            }

            public void TraceVerbose(TC traceContext, string message)
            {
                m_provider.TraceVerbose(traceContext, message);
            }

            public void TraceInformation(TC traceContext, string message)
            {
                m_provider.TraceInformation(traceContext, message);
            }

            public void TraceWarning(TC traceContext, string message)
            {
                m_provider.TraceWarning(traceContext, message);
            }

            public void TraceError(TC traceContext, string message)
            {
                m_provider.TraceError(traceContext, message);
            }

            /// <summary>
            /// The default comes from the remote caller; when it is called through the wrapper, the
            /// wrapper's message is always passed explicitly.
            /// </summary>
            public void TraceEntryExit(TC traceContext, [System.Runtime.CompilerServices.CallerMemberName]string message = "")
            {
                m_provider.TraceEntryExit(traceContext, message);
            }

            public void TracePerformance(TC traceContext, string message)
            {
                m_provider.TracePerformance(traceContext, message);
            }
        }

        /// <summary>
        /// Gets the name of the module.
        /// </summary>
        /// <value>The name of the module.</value>
        public string ModuleName
        {
            get
            {
                return m_forwarder.ModuleName;
            }
        }

        /// <summary>
        /// Gets the module unique identifier.
        /// </summary>
        /// <value>The module unique identifier.</value>
        public string ModuleGuid
        {
            get
            {
                return m_forwarder.ModuleGuid;
            }
        }

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string message)
        {
            m_forwarder.TraceVerbose(message);
        }

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(string format, params object[] args)
        {
             // The message is formatted in the calling domain with the invariant culture, so only
             // the string crosses the boundary, and the arguments never need to be serializable.
             m_forwarder.TraceVerbose(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string message)
        {
            m_forwarder.TraceInformation(message);
        }

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(string format, params object[] args)
        {
             m_forwarder.TraceInformation(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string message)
        {
            m_forwarder.TraceWarning(message);
        }

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(string format, params object[] args)
        {
             m_forwarder.TraceWarning(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string message)
        {
            m_forwarder.TraceError(message);
        }

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(string format, params object[] args)
        {
             m_forwarder.TraceError(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string message = "")
        {
            m_forwarder.TraceEntryExit(message);
        }

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(string format, params object[] args)
        {
             m_forwarder.TraceEntryExit(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string message)
        {
            m_forwarder.TracePerformance(message);
        }

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(string format, params object[] args)
        {
             m_forwarder.TracePerformance(string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string message)
        {
            m_forwarder.TraceVerbose(traceContext, message);
        }

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceVerbose(TC traceContext, string format, params object[] args)
        {
             m_forwarder.TraceVerbose(traceContext, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string message)
        {
            m_forwarder.TraceInformation(traceContext, message);
        }

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceInformation(TC traceContext, string format, params object[] args)
        {
             m_forwarder.TraceInformation(traceContext, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string message)
        {
            m_forwarder.TraceWarning(traceContext, message);
        }

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceWarning(TC traceContext, string format, params object[] args)
        {
             m_forwarder.TraceWarning(traceContext, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string message)
        {
            m_forwarder.TraceError(traceContext, message);
        }

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceError(TC traceContext, string format, params object[] args)
        {
             m_forwarder.TraceError(traceContext, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, [System.Runtime.CompilerServices.CallerMemberName]string message = "")
        {
            // Because the wrapper has its own CallerMemberName, the name captured is that of the
            // code calling the wrapper, not the name of the wrapper method.
            m_forwarder.TraceEntryExit(traceContext, message);
        }

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TraceEntryExit(TC traceContext, string format, params object[] args)
        {
             m_forwarder.TraceEntryExit(traceContext, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string message)
        {
            m_forwarder.TracePerformance(traceContext, message);
        }

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void TracePerformance(TC traceContext, string format, params object[] args)
        {
             m_forwarder.TracePerformance(traceContext, string.Format(System.Globalization.CultureInfo.InvariantCulture, format, args));
        }
    }
}
