using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Obrotro.Fma.Sdk.Utilities.Logging.Internals
{
    /// <summary>
    /// Shared IFmaLogInfo behaviour: properties are written as key=value pairs, and ToString puts
    /// them after the message unless PreferProperties is set.
    /// </summary>
    internal abstract class FmaLogInfo : IFmaLogInfo
    {
        public virtual bool HasProperties => false;

        public virtual bool PreferProperties { get; set; }

        public virtual IEnumerable<KeyValuePair<string, object>> PropertyKvps => Array.Empty<KeyValuePair<string, object>>();

        public abstract void ToStringBuilder(StringBuilder sb, IFormatProvider formatProvider);

        public void FormatPropertiesToStringBuilder(StringBuilder sb, string separator, IFormatProvider formatProvider)
        {
            var first = true;
            foreach (var kvp in PropertyKvps)
            {
                if (!first)
                {
                    sb.Append(separator);
                }
                first = false;
                sb.Append(kvp.Key).Append('=').Append(Convert.ToString(kvp.Value, formatProvider));
            }
        }

        public string ToString(IFormatProvider formatProvider)
        {
            var sb = new StringBuilder();
            ToStringBuilder(sb, formatProvider);
            if (HasProperties && !PreferProperties)
            {
                // "message k=v, k2=v2"; the space is dropped again when no pair was written.
                var messageLength = sb.Length;
                if (messageLength != 0)
                {
                    sb.Append(' ');
                }
                var propertiesStart = sb.Length;
                FormatPropertiesToStringBuilder(sb, ", ", formatProvider);
                if (sb.Length == propertiesStart)
                {
                    sb.Length = messageLength;
                }
            }
            return sb.ToString();
        }

        public override string ToString() => ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// A composite format and its arguments, formatted when a sink asks. Without arguments the
    /// format is the message as it stands, so braces in it need no escaping.
    /// </summary>
    internal sealed class FormatLogInfo : FmaLogInfo
    {
        private readonly string format;
        private readonly object[] args;

        public FormatLogInfo(string format, object[] args)
        {
            this.format = format;
            this.args = args;
        }

        public override void ToStringBuilder(StringBuilder sb, IFormatProvider formatProvider)
        {
            if (args == null || args.Length == 0)
            {
                sb.Append(format);
            }
            else
            {
                sb.AppendFormat(formatProvider, format, args);
            }
        }
    }

    /// <summary>
    /// A message already built by MsgStringHandler.
    /// </summary>
    internal sealed class StringBuilderLogInfo : FmaLogInfo
    {
        private readonly StringBuilder message;

        public StringBuilderLogInfo(StringBuilder message)
        {
            this.message = message;
        }

        public override void ToStringBuilder(StringBuilder sb, IFormatProvider formatProvider)
        {
            sb.Append(message);
        }
    }

    /// <summary>
    /// What a decorator hands on: the caller's entry with a prefix before its message and/or more
    /// properties after its own.
    /// </summary>
    internal sealed class WrappedLogInfo : FmaLogInfo
    {
        private readonly IFmaLogInfo inner;
        private readonly Func<StringBuilder, bool, bool> prefix;
        private readonly IReadOnlyCollection<KeyValuePair<string, object>> properties;

        public WrappedLogInfo(IFmaLogInfo inner, Func<StringBuilder, bool, bool> prefix, IReadOnlyCollection<KeyValuePair<string, object>> properties)
        {
            this.inner = inner;
            this.prefix = prefix;
            this.properties = properties ?? Array.Empty<KeyValuePair<string, object>>();
        }

        public override bool HasProperties => properties.Count != 0 || inner.HasProperties;

        public override bool PreferProperties
        {
            get => inner.PreferProperties;
            set => inner.PreferProperties = value;
        }

        public override IEnumerable<KeyValuePair<string, object>> PropertyKvps =>
            inner.HasProperties ? inner.PropertyKvps.Concat(properties) : properties;

        public override void ToStringBuilder(StringBuilder sb, IFormatProvider formatProvider)
        {
            // The prefix is told whether properties are preferred over inline text.
            prefix?.Invoke(sb, PreferProperties);
            inner.ToStringBuilder(sb, formatProvider);
        }
    }
}
