/*
 * Builds and caches, per virtual site id, the credentials and clients a service needs to reach the
 * data store and document store. Each getter fills a static concurrent dictionary on first use and
 * returns the stored entry afterwards, so these objects live as long as the process. The client
 * getters call GetCwcCredentials, so a site's profile is created before its clients.
 * DataStoreSettings are read only when a client is first built.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.DataStore
{
    using System;
    using System.Collections.Concurrent;

    using Obrotro.CloudServices.ServiceRuntime.ApiClient;
    using Obrotro.Fma.Sdk.ServiceCommon.Settings;
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
    using Obrotro.Fma.Sdk.Utilities;
    using Obrotro.Fma.Sdk.Utilities.Logging;
    using Obrotro.Xaxd.Authentication.Interfaces;
    using Obrotro.Xaxd.Authentication.Profiles;
    using Obrotro.Xaxd.Cloud.DocumentStore;
    using Obrotro.RalveVan.Cloud.DataStore.Client;

    using Client = Obrotro.Xaxd.Cloud.DocumentStore.Client;

    public static class VirtualSiteDescriptorExtensions
    {
        /// <summary>
        /// Caches are keyed only by VirtualSiteId: the descriptor seen first for an id fixes the
        /// cached values, and later descriptors with the same id but different keys or names get
        /// those first values.
        /// </summary>
        private static readonly ConcurrentDictionary<Guid, ObviNexAuthenticationProfile> _authenticationProfiles = new();
        private static readonly ConcurrentDictionary<Guid, ServiceKeyParameters> _serviceKeyParameters = new();
        private static readonly ConcurrentDictionary<Guid, Client> _documentStoreClients = new();

        //Reference to the DataStoreClient for each virtualSite which is to be used with methods to reference Data Store
        private static readonly ConcurrentDictionary<Guid, DataStoreClient> _dataStoreClients = new();

        public static ObviNexAuthenticationProfile GetCwcCredentials(this IVirtualSiteDescriptor virtualSiteDescriptor)
        {
            // Under concurrent first calls GetOrAdd may run the factory more than once, but all
            // callers get the single stored profile.
            return _authenticationProfiles.GetOrAdd(virtualSiteDescriptor.VirtualSiteId, _ => new ObviNexAuthenticationProfile
            {
                CustomerId = virtualSiteDescriptor.CustomerName,
                ServiceKey = virtualSiteDescriptor.ServiceKey,
                ServiceName = virtualSiteDescriptor.ServiceName,
                InstanceId = virtualSiteDescriptor.ServiceInstanceId
            });
        }

        public static ServiceKeyParameters GetServiceKeyParameters(this IVirtualSiteDescriptor virtualSiteDescriptor)
        {
            return _serviceKeyParameters.GetOrAdd(virtualSiteDescriptor.VirtualSiteId, _ => new ServiceKeyParameters
            {
                InstanceId = virtualSiteDescriptor.ServiceInstanceId,
                ServiceName = virtualSiteDescriptor.ServiceName,
                SigningKey = virtualSiteDescriptor.ServiceKey
            });
        }

        public static DataStoreClient GetDataStoreClient(this IVirtualSiteDescriptor virtualSiteDescriptor)
        {
            // A null descriptor throws here when VirtualSiteId is read; DataStoreClientFactory
            // checks for null before calling.
            return _dataStoreClients.GetOrAdd(virtualSiteDescriptor.VirtualSiteId, _ =>
            {
                DataStoreSettings settings = DataStoreSettings.Get();
                // The logger is tagged with the site id, so entries from this client can be told
                // apart from those of the global logger.
                return new DataStoreClient(
                    settings.Uri.ToString(),
                    settings.ControlPlaneId,
                    virtualSiteDescriptor.GetCwcCredentials(),
                    new DataStoreLogger(StaticLogHelper<StaticFmaLogBuilder>.Logger.WithVirtualSiteId(virtualSiteDescriptor.VirtualSiteId)));
            });
        }

        public static IClient GetDocumentStoreClient(this IVirtualSiteDescriptor virtualSiteDescriptor)
        {
            return _documentStoreClients.GetOrAdd(
                virtualSiteDescriptor.VirtualSiteId,
                _ =>
                {
                    DataStoreSettings settings = DataStoreSettings.Get();
                    return settings.Uri.GetDocumentStoreClient(virtualSiteDescriptor.GetCwcCredentials(), false, null);
                });
        }
    }
}
