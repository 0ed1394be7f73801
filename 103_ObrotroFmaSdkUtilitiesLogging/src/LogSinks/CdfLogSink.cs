using System;
using System.Buffers;
using System.Diagnostics;
using System.Globalization;
using Obrotro.Fma.Sdk.Utilities.Pools;
using Obrotro.Xaxd.Cdf.Net;

namespace Obrotro.Fma.Sdk.Utilities.Logging.LogSinks
{
    /// <summary>
    /// A LogSink that connects to the Cdf infrastructure
    /// </summary>
    internal sealed class CdfLogSink : LogSink
    {
        /// <summary>
        /// Cdf tracing is controlled by Cdf, which is shared with other applications in the same domain
        /// and is not under the control of this instance. The recorders for the requested destinations
        /// decide if the trace should occur.
        /// </summary>
        public override bool Enabled(LogSourceModule source, FmaLog.LogSettings logSettings)
        {
            // The Cdf recorder is checked first, and the AoT recorder is only consulted when Cdf
            // did not already answer true.
            var result = false;
            if ((logSettings.LogDestination & FmaLog.LogDestinations.Cdf) != 0)
            {
                // If CDF is enabled on the CdfRecorder then we also need to include it in the response from this function.
                result |= source.CdfRecorder.IsEnabled((int)logSettings.Category, (int)logSettings.Level);
            }

            // Short-circuit so a message enabled on the Cdf recorder never pays for the AoT check.
            if (result)
            {
                return true;
            }
            else if ((logSettings.LogDestination & FmaLog.LogDestinations.AlwayOnTracing) != 0)
            {
                // If AoT CDF is enabled on the AoT_CdfRecorder then we also need to include it in the response from this function.
                result |= source.AOT_CdfRecorder.IsEnabled((int)logSettings.Category, (int)logSettings.Level);
            }

            return result;
        }

        /// <summary>
        /// Writes a string to the Cdf message destination via the cdf trace mechanism.
        /// </summary>
        public void Trace(LogSourceModule source, FmaLog.Category category, FmaLog.SeverityLevel level, string message)
        {
            source.CdfRecorder.RecordTrace((int)category, (int)level, message);
        }

        /// <summary>
        /// Span overload so pooled builder contents can be traced without building a string first.
        /// </summary>
        public void Trace(LogSourceModule source, FmaLog.Category category, FmaLog.SeverityLevel level, ReadOnlySpan<char> message)
        {
            source.CdfRecorder.RecordTrace((int)category, (int)level, message);
        }


        public void AoTTrace(LogSourceModule source, FmaLog.Category category, FmaLog.SeverityLevel level, string message)
        {
            source.AOT_CdfRecorder.RecordTrace((int)category, (int)level, message);
        }

        public void AoTTrace(LogSourceModule source, FmaLog.Category category, FmaLog.SeverityLevel level, ReadOnlySpan<char> message)
        {
            source.AOT_CdfRecorder.RecordTrace((int)category, (int)level, message);
        }

        /// <summary>
        /// Logging entry point
        /// </summary>
        public override void Trace(LogSourceModule source, FmaLog.LogSettings logSettings, IFmaLogInfo logInfo)
        {
            // The builder comes from a shared pool and must go back in the finally block, even
            // when a recorder throws.
            var sb = StringBuilderPool.Pool.Get();
            try
            {
                logInfo.ToStringBuilder(sb, CultureInfo.InvariantCulture);

                // Layout is the message, then a NUL, then comma-separated key/value pairs. For
                // example "Started" plus one pair becomes "Started\0key=value".
                if (logInfo.HasProperties)
                {
                    // If there's supposed to be a message present, append a NULL between the message and the KVP's
                    var messageLen = sb.Length;
                    // With an empty message no separator is written, so the output starts directly
                    // with the pairs.
                    if (messageLen != 0)
                    {
                        sb.Append('\0');
                    }

                    // Format the properties to this string builder without clearing the original string builtin
                    var curLen = sb.Length;
                    logInfo.FormatPropertiesToStringBuilder(sb, ",", CultureInfo.InvariantCulture);

                    // But it the kvp's didn't add anything, clear off the NULL separator
                    if (sb.Length == curLen)
                    {
                        // Trims the dangling NUL, or leaves an empty builder when there was no
                        // message either.
                        sb.Length = messageLen;
                    }
                }

                // Nothing at all is recorded for an empty message that also has no properties.
                if (sb.Length > 0)
                {
                    // When the builder's backing array can be reached, it is traced without
                    // copying; otherwise the else branch falls back to one string allocation.
                    if (sb.TryGetArraySegment(out var arraySegment))
                    {
                        // The two destination flags are independent, so a single message can be
                        // written to both recorders.
                        if ((logSettings.LogDestination & FmaLog.LogDestinations.Cdf) != 0)
                        {
                            Trace(source, logSettings.Category, logSettings.Level, arraySegment);
                        }
                        if ((logSettings.LogDestination & FmaLog.LogDestinations.AlwayOnTracing) != 0)
                        {
                            AoTTrace(source, logSettings.Category, logSettings.Level, arraySegment);
                        }
                    }
                    else
                    {
                        var message = sb.ToString();
                        if ((logSettings.LogDestination & FmaLog.LogDestinations.Cdf) != 0)
                        {
                            Trace(source, logSettings.Category, logSettings.Level, message);
                        }
                        if ((logSettings.LogDestination & FmaLog.LogDestinations.AlwayOnTracing) != 0)
                        {
                            AoTTrace(source, logSettings.Category, logSettings.Level, message);
                        }
                    }
                }
            }
            finally
            {
                StringBuilderPool.Pool.Return(sb);
            }
        }
    }
}
