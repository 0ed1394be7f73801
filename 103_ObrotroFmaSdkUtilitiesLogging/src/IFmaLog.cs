using System;
using System.Collections.Generic;
using System.Text;

namespace Obrotro.Fma.Sdk.Utilities.Logging
{
    /// <summary>
    /// The logging facade: a source module at the bottom, optionally wrapped by decorators that add
    /// prefixes, properties or destinations.
    /// </summary>
    public interface IFmaLog
    {
        /// <summary>
        /// The logger beneath every decorator.
        /// </summary>
        IFmaLog LoggerWithoutExtensions { get; }

        /// <summary>
        /// Writes the entry; callers check IsTracing first unless they already know it passes.
        /// </summary>
        void Trace(FmaLog.LogSettings logSettings, IFmaLogInfo logInfo);

        bool IsTracing(FmaLog.LogSettings logSettings);

        /// <summary>
        /// True when this logger, or a logger it wraps, is of the given type.
        /// </summary>
        bool IsLogging(Type type);
    }

    /// <summary>
    /// The content of one entry, formatted only when a sink asks for it.
    /// </summary>
    public interface IFmaLogInfo
    {
        bool HasProperties { get; }

        /// <summary>
        /// When set, ToString leaves the properties out, for sinks that carry them separately.
        /// </summary>
        bool PreferProperties { get; set; }

        IEnumerable<KeyValuePair<string, object>> PropertyKvps { get; }

        /// <summary>
        /// Appends the message text, without the properties.
        /// </summary>
        void ToStringBuilder(StringBuilder sb, IFormatProvider formatProvider);

        /// <summary>
        /// Appends the properties as key=value pairs joined by the separator.
        /// </summary>
        void FormatPropertiesToStringBuilder(StringBuilder sb, string separator, IFormatProvider formatProvider);

        string ToString(IFormatProvider formatProvider);
    }

    /// <summary>
    /// IFmaLog with the settings split into plain values, so test doubles can stub it; MockableFmaLog
    /// adapts it back to IFmaLog.
    /// </summary>
    public interface IMockableFmaLog
    {
        IFmaLog LoggerWithoutExtensions { get; }

        void Trace(FmaLog.Category category, FmaLog.SeverityLevel level, FmaLog.LogDestinations logDestination, IFmaLogInfo logInfo);

        bool IsTracing(FmaLog.Category category, FmaLog.SeverityLevel level, FmaLog.LogDestinations logDestination);

        bool IsLogging(Type type);
    }

    /// <summary>
    /// Builds the logger StaticLogHelper&lt;T&gt; uses.
    /// </summary>
    public interface IStaticLogHelperFactory
    {
        IFmaLog BuildFmaLog();
    }

    /// <summary>
    /// The loggers a service hands to Loggers.Initialize, one per area.
    /// </summary>
    public interface ILoggerStore
    {
        IFmaLog Base { get; }

        IFmaLog Dal { get; }

        IFmaLog Ism { get; }

        IFmaLog Cmdlet { get; }

        IFmaLog KeySharing { get; }

        IFmaLog Task { get; }

        IFmaLog Filtering { get; }

        IFmaLog ConfigLogging { get; }
    }

    /// <summary>
    /// Where ToSplunk sends entries: to always-on tracing only, or to CDF as well.
    /// </summary>
    public enum SplunkLogDestination
    {
        AlwaysOnTracing,
        CdfAndAlwaysOnTracing
    }
}
