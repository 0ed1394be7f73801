/*
 * Client settings whose name defaults to "Configuration" until a caller assigns ClientName.
 */
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Configuration.Rest.Client
{
    public sealed class ConfigurationClientConfiguration : ClientConfiguration
    {
        public ConfigurationClientConfiguration()
        {
            ClientName = "Configuration";
        }
    }
}
