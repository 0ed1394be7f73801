/*
 * Read-only contract for a discovery source: an on/off flag, a name and a timeout in seconds.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public interface IServiceDiscoverySettings
    {
        bool Enabled { get; }
        string Name { get; }
        int TimeoutInSec { get; }
    }
}
