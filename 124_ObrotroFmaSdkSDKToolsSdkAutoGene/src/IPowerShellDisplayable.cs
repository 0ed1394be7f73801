/*
 * Contract implemented by CustomObjectAttribute and SdkObjectAttribute that exposes a read-write
 * WideFormat string.
 */
namespace Obrotro.Fma.Sdk.SDKTools.Sdk.AutoGeneration
{
    public interface IPowerShellDisplayable
    {
        string WideFormat { get; set; }
    }
}
