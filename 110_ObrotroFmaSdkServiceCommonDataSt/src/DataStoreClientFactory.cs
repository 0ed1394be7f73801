/*
 * Hands out a DataStoreClient: the per-site cached client when a virtual site descriptor is given,
 * otherwise a fresh client on every call that logs through the shared global logger.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.DataStore
{
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
    using Obrotro.RalveVan.Cloud.DataStore.Client;

    public sealed class DataStoreClientFactory : IDataStoreClientFactory
    {
        public DataStoreClient Create(IVirtualSiteDescriptor virtualSiteDescriptor)
        {
            if (virtualSiteDescriptor is not null)
            {
                return virtualSiteDescriptor.GetDataStoreClient();
            }

            return new DataStoreClient(DataStoreLogger.GlobalFmaLogInstance);
        }
    }
}
