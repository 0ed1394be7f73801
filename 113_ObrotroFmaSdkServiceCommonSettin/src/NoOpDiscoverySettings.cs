/*
 * Settings for the "no-op" discovery, where only the Enabled flag varies;
 * ServiceDiscoverySettingsFactory reads it from that entry's "Enabled=" text.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.Settings
{
    /// <summary>Settings of the no-op discovery.</summary>
    public sealed class NoOpDiscoverySettings : IServiceDiscoverySettings
    {
        public NoOpDiscoverySettings(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; }

        public string Name => "no-op";

        /// <summary>
        /// Fixed at the shared default timeout; no settings text changes it.
        /// </summary>
        public int TimeoutInSec => ServiceRegistryConstants.DefaultTimeoutInSecondsValue;

        public override string ToString() => $"NoOpDiscoverySettings(Enabled: {Enabled})";
    }
}
