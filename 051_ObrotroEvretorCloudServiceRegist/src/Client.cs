using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    /// <summary>
    /// The service registry REST client. The route is the one the service's HTTP annotation gives
    /// (050's service descriptor); the virtual site travels in the VirtualSiteId header that 054's
    /// header helpers read.
    /// </summary>
    public class Client : ServiceRegistryClientBase, IClient
    {
        public Client(ServiceRegistryClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration, httpClientFactory)
        {
        }

        public Client(ServiceRegistryClientConfiguration configuration) : base(configuration)
        {
        }

        /// <inheritdoc/>
        public Task<QueryServiceInstanceByEndpointReplyV1> QueryServiceInstanceByEndpointAsync(string virtualSiteId, QueryServiceInstanceByEndpointRequestV1 body, CancellationToken cancellationToken = default)
        {
            if (body?.ServiceRegistryId == null)
            {
                throw new ArgumentNullException("body.ServiceRegistryId");
            }
            return SendJsonAsync<QueryServiceInstanceByEndpointReplyV1>(HttpMethod.Post,
                $"api/service_registry/v1/registry/{Uri.EscapeDataString(body.ServiceRegistryId)}/endpoint_search", body,
                new Dictionary<string, string> { ["VirtualSiteId"] = virtualSiteId }, cancellationToken);
        }

        protected override Exception CreateException(string message, int statusCode, string response)
            => new ServiceRegistryClientException(message, statusCode, response, null);

        /// <summary>Nothing to release: the HttpClient belongs to the factory or lives with the configuration's pipeline.</summary>
        public void Dispose()
        {
        }
    }
}
