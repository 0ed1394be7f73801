/*
 * Defines the enums and integer constants for CDF trace capture: clock and file modes, a flag set
 * of trace classes, a severity scale, and two internal tables that give each class name a provider
 * category bit and a provider severity number.
 */
using System;

namespace Obrotro.Diagnostics.Tracing
{
    public enum CdfCaptureClockType
    {
        None,
        HighResolution,
        SystemTime,
        CpuCycles
    }

    public enum CdfCaptureFileMode
    {
        None,
        SequentialLog,
        CircularLog,
        /// <summary>
        /// Values 3 through 7 are skipped; this member is set to 8 explicitly.
        /// </summary>
        MultipleSequentialLogs = 8
    }

    [Flags]
    public enum CdfClass
    {
        None = 0,
        Error = 0x01,
        Information = 0x02,
        EntryExit = 0x08,
        Performance = 0x10,
        Warning = 0x40,
        Verbose = 0x400,
        /// <summary>
        /// -1 has every bit set, so All matches every defined flag and any undefined one too.
        /// </summary>
        All = -1
    }

    internal static class CdfProviderCategories
    {
        public const int Error = 0x01;
        public const int Warning = 0x40;
        public const int Information = 0x02;
        public const int Verbose = 0x400;
        public const int Performance = 0x10;
        public const int EntryExit = 0x08;
    }

    /// <summary>
    /// These numbers are not the category bits under another name. For example, Warning is 0x02
    /// here but 0x40 in CdfProviderCategories.
    /// </summary>
    internal static class CdfProviderSeverities
    {
        public const int Error = 0x01;
        public const int Warning = 0x02;
        public const int Information = 0x05;
        public const int Verbose = 0x06;
        public const int Performance = 0x07;
        public const int EntryExit = 0x08;
    }

    public enum CdfSeverity
    {
        Critical = 0,
        Urgent = 1,
        Significant = 2,
        Important = 3,
        ImportantDetailed = 4,
        Informational = 5,
        InformationalDetailed = 6,
        Notable = 7,
        NotableDetailed = 8,
        Insignificant = 9,
        MaxValue = 0xFF /* 255 */
    }
}
