using System;

namespace FmaLog
{
    /// <summary>
    /// The importance of a log call; lower values are more important. The values are the CDF
    /// severities of the same names (Urgent 1, Significant 2, Informational 5), so an ETW session
    /// enabled at level N records every call whose level is N or lower.
    /// </summary>
    public enum SeverityLevel
    {
        Urgent = 1,
        Significant = 2,
        Informational = 5,
        Verbose = 6,
        Debug = 8
    }

    /// <summary>
    /// Kind of a log call. The values are the CDF class flags (Error 0x01, Info 0x02, Entry 0x08,
    /// Performance 0x10, Warning 0x40, Noise is the verbose class 0x400); Failure and Private take
    /// the two flags CDF leaves free. They are passed to the recorders as int flags.
    /// </summary>
    [Flags]
    public enum Category
    {
        Error = 0x01,
        Info = 0x02,
        Failure = 0x04,
        Entry = 0x08,
        Performance = 0x10,
        Private = 0x20,
        Warning = 0x40,
        Noise = 0x400
    }

    /// <summary>
    /// Where a log call goes: the module's CDF recorder, its always-on-tracing recorder, or both.
    /// </summary>
    [Flags]
    public enum LogDestinations
    {
        Cdf = 0x1,
        AlwayOnTracing = 0x2,
        CdfAndAOT = Cdf | AlwayOnTracing
    }

    /// <summary>
    /// Category, severity and destination of one log call; the destination defaults to Cdf.
    /// </summary>
    public readonly struct LogSettings
    {
        public LogSettings(Category category, SeverityLevel level, LogDestinations logDestination = LogDestinations.Cdf)
        {
            Category = category;
            Level = level;
            LogDestination = logDestination;
        }

        public Category Category { get; }

        public SeverityLevel Level { get; }

        public LogDestinations LogDestination { get; }
    }
}
