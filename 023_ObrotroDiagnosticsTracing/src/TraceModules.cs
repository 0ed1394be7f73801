
namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Holds module instances shared across the tracing code. They are created when this class is
    /// first used.
    /// </summary>
    internal static class TraceModules
    {
        /// <summary>
        /// A System TraceModule that is wrapped/bound to the Diagnostics.Tracing.System debug target - this module is not formally supported or documented.
        /// </summary>
        public static readonly TraceModule System =
            new TraceModule(DebugProvider.Create("Diagnostics.Tracing.System"));
    }
}
