// Missing piece written from its callers (ServiceDiscoveryFactory): settings of the discovery through
// the configuration service (CcServiceDiscovery), shaped like 113's StaticServiceDiscoverySettings.
// It stands in 112 because 113, the home of the other discovery settings, is another part.
namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public sealed class CcsDiscoverySettings : IServiceDiscoverySettings
    {
        public CcsDiscoverySettings(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }

        public string Name => "configsvc";

        public int TimeoutInSec => ServiceRegistryConstants.DefaultTimeoutInSecondsValue;

        public override string ToString() => $"CcsDiscoverySettings(Enabled: {Enabled})";
    }
}
