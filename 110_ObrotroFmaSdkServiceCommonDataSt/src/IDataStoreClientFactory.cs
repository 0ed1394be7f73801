/*
 * Abstraction over creating a DataStoreClient from a virtual site descriptor, implemented by
 * DataStoreClientFactory.
 */
namespace Obrotro.Fma.Sdk.ServiceCommon.DataStore
{
    using Obrotro.Fma.Sdk.ServiceCommon.VirtualSite;
    using Obrotro.RalveVan.Cloud.DataStore.Client;

    public interface IDataStoreClientFactory
    {
        DataStoreClient Create(IVirtualSiteDescriptor virtualSiteDescriptor);
    }
}
