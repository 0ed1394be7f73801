namespace Obrotro.Diagnostics.Tracing
{
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Interface ITraceProvider
    /// </summary>
    public interface ITraceProvider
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

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="message">The message.</param>
        void TraceVerbose(string message);

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceVerbose(string format, params object[] args);

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="message">The message.</param>
        void TraceInformation(string message);

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceInformation(string format, params object[] args);

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="message">The message.</param>
        void TraceWarning(string message);

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceWarning(string format, params object[] args);

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="message">The message.</param>
        void TraceError(string message);

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceError(string format, params object[] args);

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="message">The message.</param>
        void TraceEntryExit(string message = "");

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceEntryExit(string format, params object[] args);

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="message">The message.</param>
        void TracePerformance(string message);

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TracePerformance(string format, params object[] args);

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        void TraceVerbose(TC traceContext, string message);

        /// <summary>
        /// Retrieves the verbose.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceVerbose(TC traceContext, string format, params object[] args);

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        void TraceInformation(TC traceContext, string message);

        /// <summary>
        /// Retrieves the information.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceInformation(TC traceContext, string format, params object[] args);

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        void TraceWarning(TC traceContext, string message);

        /// <summary>
        /// Retrieves the warning.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceWarning(TC traceContext, string format, params object[] args);

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        void TraceError(TC traceContext, string message);

        /// <summary>
        /// Retrieves the error.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceError(TC traceContext, string format, params object[] args);

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        void TraceEntryExit(TC traceContext, [CallerMemberName]string message = "");

        /// <summary>
        /// Retrieves the entry/exit.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TraceEntryExit(TC traceContext, string format, params object[] args);

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="message">The message.</param>
        void TracePerformance(TC traceContext, string message);

        /// <summary>
        /// Retrieves the performance.
        /// </summary>
        /// <param name="traceContext">The trace context.</param>
        /// <param name="format">The format.</param>
        /// <param name="args">The arguments.</param>
        void TracePerformance(TC traceContext, string format, params object[] args);
    }
}
