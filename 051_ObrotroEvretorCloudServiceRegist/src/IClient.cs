// Missing piece written from its callers (112 ServiceRegistryDiscovery, AddServiceRegistryClient):
// the service registry REST client's interface, with the calls the project makes.
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    public interface IClient : Obrotro.Xaxd.Rest.Client.Interfaces.IClientBase
    {
        Task<QueryServiceInstanceByEndpointReplyV1> QueryServiceInstanceByEndpointAsync(string virtualSiteId, QueryServiceInstanceByEndpointRequestV1 body, CancellationToken cancellationToken = default);
    }
}
