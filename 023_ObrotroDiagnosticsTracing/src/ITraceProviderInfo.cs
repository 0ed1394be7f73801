namespace Obrotro.Diagnostics.Tracing
{
    public interface ITraceProviderInfo
    {
        /// <summary>
        /// Identifies the provider by module name and GUID string.
        /// </summary>
        string ModuleName { get; } // ModuleName of the Trace provider

        string ModuleGuid { get; } // ModuleGuid of the Trace provider
    }
}
