namespace Obrotro.Fma.Sdk.ServiceCommon.Logging
{
    using Obrotro.Diagnostics.Tracing;

    /// <summary>
    /// A log module that uses the FMA Splunk configuration for splunk traces.
    /// </summary>
    public sealed class Splunk : TraceModule<SplunkTraceModuleInstaller>
    {
    }
}
