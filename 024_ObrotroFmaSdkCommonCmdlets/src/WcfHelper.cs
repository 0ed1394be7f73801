namespace Obrotro.Fma.Sdk.CommonCmdlets
{
    using System;
    using System.Diagnostics;
    using System.Management.Automation;
    using Obrotro.Xaxd.Wcf.Client.Models;

    /// <summary>Helpers for tracing connection settings.</summary>
    public static class WcfHelper
    {
        /// <summary>A bearer token safe for logs: its first and last four characters, or "**not-set**".</summary>
        public static string ShortenBearerToken(this string token)
        {
            return BearerTokenHelper.TraceSafeToken(token, true);
        }
    }

    /// <summary>Process facts reported to the services.</summary>
    internal static class Helper
    {
        /// <summary>The name of the process hosting the snap-ins (e.g. "pwsh"), for the user agent.</summary>
        public static string FindProcessName()
        {
            using (var process = Process.GetCurrentProcess())
            {
                return process.ProcessName;
            }
        }
    }

    /// <summary>Error records from exceptions, for cmdlets that call <c>exception.CreateErrorRecord(code)</c>.</summary>
    public static class SdkErrorRecordExtensions
    {
        /// <summary>Same as <see cref="SdkErrorRecord.CreateErrorRecord{T}"/>.</summary>
        public static ErrorRecord CreateErrorRecord<T>(this Exception exception, T errorId, ErrorCategory errorCategory = ErrorCategory.NotSpecified, object targetObject = null)
        {
            return SdkErrorRecord.CreateErrorRecord(exception, errorId, errorCategory, targetObject);
        }
    }
}
