using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Obrotro.Xaxd.Rest.Client.Interfaces;

namespace Obrotro.Xaxd.Rest.Client.Core
{
    /// <summary>
    /// Builds the HTTP pipeline of a client configuration (signing handler over the primary
    /// handler), sets up an HttpClient from it, registers typed clients in DI and keeps the list of
    /// headers a client must not send.
    /// </summary>
    public static class HttpClientExtensions
    {
        /// <summary>The ExtendedConfiguration entry holding the headers a client must not send.</summary>
        public const string BlackListedHeadersKey = "BlackListedHeaders";

        /// <summary>Adds the comma or semicolon separated header names to the configuration's black list.</summary>
        public static void AddBlackListedHeaders(this IDictionary<string, object> extendedConfiguration, string headerBlacklist)
        {
            if (string.IsNullOrWhiteSpace(headerBlacklist))
            {
                return;
            }
            var names = headerBlacklist.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            var list = extendedConfiguration.TryGetValue(BlackListedHeadersKey, out var existing) ? (HashSet<string>)existing : new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            list.UnionWith(names);
            extendedConfiguration[BlackListedHeadersKey] = list;
        }

        /// <summary>Puts the signing handler of the configuration over this primary handler.</summary>
        public static HttpMessageHandler ConfigurePipeline(this HttpClientHandler handler, ClientConfiguration configuration)
        {
            return new SigningHandler(configuration) { InnerHandler = handler };
        }

        /// <summary>Sets base address, timeout and user agent of the client from the configuration.</summary>
        public static HttpClient ConfigureClient(this HttpClient client, ClientConfiguration configuration)
        {
            client.BaseAddress = configuration.BaseAddress;
            client.Timeout = configuration.Timeout;
            if (!string.IsNullOrEmpty(configuration.UserAgent) && !client.DefaultRequestHeaders.UserAgent.Any())
            {
                client.DefaultRequestHeaders.TryAddWithoutValidation("User-Agent", configuration.UserAgent);
            }
            return client;
        }

        /// <summary>
        /// Registers the client T (built by DI with the configuration and the IHttpClientFactory) and
        /// the HttpClient named after T, whose pipeline signs per the configuration.
        /// </summary>
        public static IHttpClientBuilder AddHttpClient<T>(this IServiceCollection services, ClientConfiguration configuration, Action<IHttpClientBuilder> configureBuilder = null)
            where T : class
        {
            services.TryAddSingleton<T>();
            var builder = services.AddHttpClient(typeof(T).Name, client => client.ConfigureClient(configuration))
                .ConfigurePrimaryHttpMessageHandler(() => new HttpClientHandler())
                .AddHttpMessageHandler(() => new SigningHandler(configuration));
            configureBuilder?.Invoke(builder);
            return builder;
        }

        /// <summary>Adds the signer's headers to each request and drops black-listed headers.</summary>
        private sealed class SigningHandler : DelegatingHandler
        {
            private readonly ClientConfiguration _configuration;

            public SigningHandler(ClientConfiguration configuration) => _configuration = configuration;

            protected override async Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (_configuration.RequestSigner != null)
                {
                    var headers = await _configuration.RequestSigner.SignAsync(request.Method, request.RequestUri, null, cancellationToken).ConfigureAwait(false);
                    foreach (var header in headers ?? Enumerable.Empty<KeyValuePair<string, string>>())
                    {
                        request.Headers.Remove(header.Key);
                        request.Headers.TryAddWithoutValidation(header.Key, header.Value);
                    }
                }
                if (_configuration.ExtendedConfiguration.TryGetValue(BlackListedHeadersKey, out var blackListed))
                {
                    foreach (var name in (IEnumerable<string>)blackListed)
                    {
                        request.Headers.Remove(name);
                    }
                }
                return await base.SendAsync(request, cancellationToken).ConfigureAwait(false);
            }
        }
    }
}
