using System.Runtime.CompilerServices;
using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// <summary>
    /// The Log.Tracer calls that give a line number instead of a trace context: the context is
    /// made from that line and the caller's member and file.
    /// </summary>
    internal static class TraceModuleExtensions
    {
        public static void TraceEntry(this TraceModule tracer, int line, string message = null, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
            => tracer.TraceEntry(new TC(line, member, file), message ?? member);

        public static void TraceExit(this TraceModule tracer, int line, string message, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
            => tracer.TraceExit(new TC(line, member, file), message);

        public static void TraceError(this TraceModule tracer, int line, string message, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
            => tracer.TraceError(new TC(line, member, file), message);

        public static void TraceInformation(this TraceModule tracer, int line, string message, [CallerMemberName] string member = "", [CallerFilePath] string file = "")
            => tracer.TraceInformation(new TC(line, member, file), message);
    }
}
