namespace Obrotro.Fma.Sdk.ServiceCommon.Logging
{
    using Obrotro.Diagnostics.Tracing;

    /// <summary>
    /// The splunk trace module installer.
    /// </summary>
    [TraceModule("FmaServiceRegistration", "8ec9c153-2fd8-526e-b50f-6895a30b8317")]
    public sealed class SplunkTraceModuleInstaller : TraceModuleInstaller
    {
    }
}
