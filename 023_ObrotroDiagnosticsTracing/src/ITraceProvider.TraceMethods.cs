using System.Runtime.CompilerServices;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// The overloads without a TC trace on no explicit context. The TC overloads trace on the given
    /// context.
    /// </summary>
    public interface ITraceProvider : ITraceProviderInfo
    {
        void TraceVerbose(string message); // Verbose trace statement, lowest severity factor

        void TraceVerbose(string format, params object[] args); // Verbose trace statement, lowest severity factor

        void TraceInformation(string message); // Informational trace statement

        void TraceInformation(string format, params object[] args); // Informational trace statement

        void TraceWarning(string message); // Warning trace statement

        void TraceWarning(string format, params object[] args); // Warning trace statement

        void TraceError(string message); // Error trace statement, highest severity

        void TraceError(string format, params object[] args); // Error trace statement, highest severity

        /// <summary>
        /// With the message omitted, the compiler passes the caller's member name.
        /// </summary>
        void TraceEntryExit([CallerMemberName] string message = ""); // Automatic trace statement for a function entry/exit

        void TraceEntryExit(string format, params object[] args); // Automatic trace statement for a function entry/exit

        void TracePerformance(string message); // Performance trace statement

        void TracePerformance(string format, params object[] args); // Performance trace statement

        void TraceVerbose(TC traceContext, string message); // Verbose trace statement, on std. TC

        void TraceVerbose(TC traceContext, string format, params object[] args); // Verbose trace statement, on std. TC

        void TraceInformation(TC traceContext, string message); // Informational trace statement, on std. TC

        void TraceInformation(TC traceContext, string format, params object[] args); // Informational trace statement, on std. TC

        void TraceWarning(TC traceContext, string message); // Warning trace statement, on std. TC

        void TraceWarning(TC traceContext, string format, params object[] args); // Warning trace statement, on std. TC

        void TraceError(TC traceContext, string format, params object[] args); // Error trace statement, highest severity, on std. TC

        void TraceError(TC traceContext, string message); // Error trace statement, highest severity, on std. TC

        /// <summary>
        /// Same as above, with the caller's member name filled in by the compiler when the message
        /// is omitted.
        /// </summary>
        void TraceEntryExit(TC traceContext, [CallerMemberName] string message = ""); // Automatic trace statement for a function entry/exit, on std. TC

        void TraceEntryExit(TC traceContext, string format, params object[] args); // Automatic trace statement for a function entry/exit, on std. TC

        void TracePerformance(TC traceContext, string message); // Performance trace statement, on std. TC

        void TracePerformance(TC traceContext, string format, params object[] args); // Performance trace statement, on std. TC
    }
}
