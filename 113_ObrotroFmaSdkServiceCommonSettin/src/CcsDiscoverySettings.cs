/*
 * Settings for discovery through the configuration service: only Enabled comes from the caller,
 * while the name is fixed.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    /// <summary>Settings of the discovery through the configuration service (CcServiceDiscovery).</summary>
    public sealed class CcsDiscoverySettings : IServiceDiscoverySettings
    {
        public CcsDiscoverySettings(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }

        public string Name => "configsvc";

        /// <summary>
        /// Not settable here; read from ServiceRegistryConstants on every get.
        /// </summary>
        public int TimeoutInSec => ServiceRegistryConstants.DefaultTimeoutInSecondsValue;

        public override string ToString() => $"CcsDiscoverySettings(Enabled: {Enabled})";
    }
}
