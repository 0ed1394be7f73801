/*
 * Creates data store clients, either without arguments or for a named control plane.
 */
namespace Obrotro.RalveVan.Cloud.DataStore.Client.Factory
{
    public interface IDataStoreClientFactory
    {
        IDataStoreClient CreateClient();
        IDataStoreClient CreateClient(string controlPlane);
    }
}
