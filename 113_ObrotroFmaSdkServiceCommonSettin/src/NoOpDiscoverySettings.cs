// Missing piece written from its callers (ServiceDiscoveryFactory, NoOpServiceDiscovery): settings of
// the no-op discovery, shaped like StaticServiceDiscoverySettings.
namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    public sealed class NoOpDiscoverySettings : IServiceDiscoverySettings
    {
        public NoOpDiscoverySettings(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }

        public string Name => "no-op";

        public int TimeoutInSec => ServiceRegistryConstants.DefaultTimeoutInSecondsValue;

        public override string ToString() => $"NoOpDiscoverySettings(Enabled: {Enabled})";
    }
}
