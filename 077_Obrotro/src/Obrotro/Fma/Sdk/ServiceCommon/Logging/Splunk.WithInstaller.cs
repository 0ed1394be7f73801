using Obrotro.Diagnostics.Tracing;

namespace Obrotro.Fma.Sdk.ServiceCommon.Logging
{
    /// <summary>
    /// This class is needed to install Logging assembly files to the system
    /// to modify system knowledge base.
    /// </summary>
    public sealed class SplunkTraceModuleInstaller : TraceModuleInstaller
    {
    }

    /// <summary>
    /// This class caches a set of Trace sessions that each component
    /// can use to record logs and is required to implement base logging interface.
    /// </summary>
    public sealed class Splunk : TraceModule<SplunkTraceModuleInstaller>
    {
    }
}
