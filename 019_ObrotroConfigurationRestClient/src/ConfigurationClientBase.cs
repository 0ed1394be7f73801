using System.Net.Http;
using Obrotro.Xaxd.Rest.Client.Core;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Configuration.Rest.Client
{
    /// <summary>
    /// Common base for the typed clients. It adds no behaviour, and both constructors forward
    /// straight to ClientBase.
    /// </summary>
    public abstract class ConfigurationClientBase : ClientBase
    {
        /// <summary>
        /// Use this overload to have HttpClient instances supplied by IHttpClientFactory rather
        /// than created by ClientBase.
        /// </summary>
        protected ConfigurationClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration,
            httpClientFactory)
        {
        }

        protected ConfigurationClientBase(ClientConfiguration configuration) : base(configuration)
        {
        }
    }
}
