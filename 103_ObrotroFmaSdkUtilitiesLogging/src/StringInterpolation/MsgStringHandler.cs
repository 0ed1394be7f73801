using System;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Text;
using FmaLog;
using Obrotro.Fma.Sdk.Utilities.Logging;
using Obrotro.Fma.Sdk.Utilities.Pools;

namespace Obrotro.Fma.Sdk.Utilities.StringInterpolation
{
    /// <summary>
    /// Interpolated-string handler behind the $"..." Trace* overloads. It asks the logger once,
    /// before any hole is formatted, whether anything would be written; when not, the holes are
    /// never evaluated. The handler does not know the category, so it asks for any category at its
    /// level on any destination; the recorders filter the entry exactly when it is written.
    /// </summary>
    [InterpolatedStringHandler]
    public struct MsgStringHandler
    {
        private const Category AnyCategory = Category.Error | Category.Warning | Category.Info | Category.Entry
            | Category.Performance | Category.Failure | Category.Private | Category.Noise;

        /// <summary>
        /// The level of the overloads that take none. It is the most severe one, so the check
        /// passes whenever the entry's own default level could pass.
        /// </summary>
        private const SeverityLevel DefaultLevel = SeverityLevel.Urgent;

        public readonly bool Enabled;

        public readonly LogCapture logCapture;

        private StringBuilder.AppendInterpolatedStringHandler appender;

        public MsgStringHandler(int literalLength, int formattedCount, IFmaLog logger, out bool isEnabled)
            : this(literalLength, formattedCount, logger, DefaultLevel, out isEnabled)
        {
        }

        public MsgStringHandler(int literalLength, int formattedCount, IFmaLog logger, SeverityLevel level, out bool isEnabled)
        {
            Enabled = isEnabled = logger != null && logger.IsTracing(new LogSettings(AnyCategory, level, LogDestinations.CdfAndAOT));
            if (Enabled)
            {
                var sb = StringBuilderPool.Pool.Get();
                logCapture = new LogCapture(sb);
                appender = new StringBuilder.AppendInterpolatedStringHandler(literalLength, formattedCount, sb, CultureInfo.InvariantCulture);
            }
            else
            {
                logCapture = default;
                appender = default;
            }
        }

        public void AppendLiteral(string value) => appender.AppendLiteral(value);

        public void AppendFormatted<T>(T value) => appender.AppendFormatted(value);

        public void AppendFormatted<T>(T value, string format) => appender.AppendFormatted(value, format);

        public void AppendFormatted<T>(T value, int alignment) => appender.AppendFormatted(value, alignment);

        public void AppendFormatted<T>(T value, int alignment, string format) => appender.AppendFormatted(value, alignment, format);

        public void AppendFormatted(ReadOnlySpan<char> value) => appender.AppendFormatted(value);
    }

    /// <summary>
    /// The text a MsgStringHandler captured, in a builder borrowed from the pool.
    /// </summary>
    public readonly struct LogCapture
    {
        private readonly StringBuilder builder;

        internal LogCapture(StringBuilder builder)
        {
            this.builder = builder;
        }

        public StringBuilder ToStringBuilder() => builder;
    }
}
