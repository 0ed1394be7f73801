/*
 * Supplies the configuration object that the service registry client is built from, differing from
 * its base only by a preset client name.
 */
namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    using Obrotro.Xaxd.Rest.Client.Core;
    using Obrotro.Xaxd.Rest.Client.Interfaces;

    /// <summary>
    /// Service registry client configuration.
    /// </summary>
    public sealed class ServiceRegistryClientConfiguration : ClientConfiguration
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public ServiceRegistryClientConfiguration()
        {
            // Runs before any object initializer, so callers that set the signer, address or gRPC
            // flag keep this name.
            this.ClientName = "ServiceRegistry";
        }
    }
}
