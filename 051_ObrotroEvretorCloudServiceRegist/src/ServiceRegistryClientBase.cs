using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using System.Net.Http;

namespace Obrotro.Xaxd.Cloud.ServiceRegistry
{
    /// <summary>
    /// Base client for rest calls defined in this library.
    /// </summary>
    public abstract class ServiceRegistryClientBase: ClientBase
    {
        /// <summary>
        /// Constructor for case when an instance of IHttpClientFactory should be injected.
        /// This is the preferred way
        /// </summary>
        /// <param name="configuration">Client configuration</param>
        /// <param name="httpClientFactory">Http client factory</param>
        /// <exception cref="System.ArgumentNullException">If configuration is null</exception>
        protected ServiceRegistryClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration, httpClientFactory)
        {}

#if !NETFRAMEWORK
        /// <summary>
        /// Constructor for .net standard and .net core supporting IHttpClientFactory
        /// </summary>
        /// <param name="configuration"></param>
        protected ServiceRegistryClientBase(ClientConfiguration configuration) : base(configuration)
        { }
#endif
    }
}
