/*
 * Declares the service registry client's one call beyond the shared REST client contract: a search
 * for service instances by endpoint within a virtual site.
 */
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    /// <summary>The service registry REST client's calls.</summary>
    public interface IClient : Obrotro.Xaxd.Rest.Client.Interfaces.IClientBase
    {
        Task<QueryServiceInstanceByEndpointReplyV1> QueryServiceInstanceByEndpointAsync(string virtualSiteId, QueryServiceInstanceByEndpointRequestV1 body, CancellationToken cancellationToken = default);
    }
}
