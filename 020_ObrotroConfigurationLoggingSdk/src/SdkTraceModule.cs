using Obrotro.Xaxd.Cdf.Net;
using System.ComponentModel;

namespace Obrotro.ConfigurationLogging.Sdk
{
    /// <summary>
    /// Represents the Configuration Logging Service Trace module.
    /// </summary>
    [RunInstaller(true)]
    [TracingModule("Configuration Logging", "8E4C3DA3-2705-4d45-9597-9C0BAC6D2BE0")]
    public class SdkTraceModule : TraceModule
    {
    }
}
