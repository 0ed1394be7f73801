using System;

namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Trace categories as bit flags; a module's CategoryFilter is a combination of them. The bits
    /// are those of the matching <see cref="CdfClass"/> members. Startup, Informational and the
    /// TRACE_* names are the names the ILogger adapter uses for the same bits.
    /// </summary>
    [Flags]
    public enum TraceCategoryIds
    {
        None = 0,
        Error = 0x01,
        Information = 0x02,
        EntryExit = 0x08,
        Performance = 0x10,
        Warning = 0x40,
        Verbose = 0x400,
        All = Error | Information | EntryExit | Performance | Warning | Verbose,

        /// <summary>Start-up and debug output, written as verbose.</summary>
        Startup = Verbose,
        Informational = Information,
        TRACE_ERROR = Error,
        TRACE_WARNING = Warning,
        TRACE_INFORMATION = Information,
    }
}
