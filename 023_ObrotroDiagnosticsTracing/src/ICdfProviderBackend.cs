namespace Obrotro.Diagnostics.Tracing
{
    /// <summary>
    /// Marks a provider that can stand in for the CDF (ETW) provider as the backend of a trace module.
    /// </summary>
    public interface ICdfProviderBackend
    {
    }
}
