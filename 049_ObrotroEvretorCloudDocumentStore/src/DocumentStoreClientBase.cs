/*
 * Passes a client configuration, and optionally an HTTP client factory, unchanged to the shared
 * REST client base, so document store clients are built the same way as other REST clients.
 */
using System.Net.Http;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Cloud.DocumentStore
{
    public abstract class DocumentStoreClientBase : ClientBase
    {
        protected DocumentStoreClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration, httpClientFactory)
        {
        }

        protected DocumentStoreClientBase(ClientConfiguration configuration) : base(configuration)
        {
        }
    }
}
