using Obrotro.Diagnostics.Tracing;

namespace Obrotro.GroupPolicy.GpfxObjects
{
    /// @brief Contains @ref GpfxObjectManager "SDK" code for handling the logs.
    /// <summary>
    /// Contains @ref GpfxObjectManager "SDK" code for handling the logs.
    /// </summary>
    public static class Log
    {
        /// <summary>
        /// Trace module of the GPFX objects.
        /// </summary>
        public static readonly TraceModule Tracer = new TraceModule("GroupPolicy_GpfxObjects");
    }
}
