/*
 * Builds TrustClient instances over an HttpClientHandler and uses them to fetch a
 * TokenExchangeResult from "tokens". The shorter LogOn overloads supply default settings and
 * cancellation. Each chain ends in one of two core overloads, which create a client, await one GET
 * and dispose the client. Credentials come either from a supplied NetworkCredential or from the
 * process's default network credentials. The cloud variant builds its address from a route
 * template, read from the local machine registry when none is given.
 */
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using Obrotro.CloudServices.Trust.Api;
using Obrotro.CloudServices.Trust.Api.Models;
using Microsoft.Win32;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Runtime.Versioning;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.Trust.Library
{
    public static class TrustClientHelper
    {
        /// <summary>
        /// Gives the handler the same NetworkCredential for every request, ignoring the target URI
        /// and the authentication scheme it asks about.
        /// </summary>
        internal class ProvideCredentials : ICredentials
        {
            private readonly NetworkCredential credentials;

            public ProvideCredentials(NetworkCredential credentials)
            {
                this.credentials = credentials;
            }

            public NetworkCredential GetCredential(Uri uri, string authType)
            {
                return credentials;
            }
        }

        /// <summary>
        /// GetTrustClient
        /// </summary>
        /// <param name="serviceUri"></param>
        /// <param name="credentials"></param>
        /// <param name="disposeHandler"></param>
        /// <returns></returns>
        public static TrustClient GetTrustClient(Uri serviceUri, NetworkCredential credentials, RequestSettings settings, bool disposeHandler = true)
        {
            // Each call creates a fresh handler that answers any credential request with the
            // supplied NetworkCredential; disposeHandler is forwarded to TrustClient unchanged.
            var handler = new HttpClientHandler
            {
                Credentials = new ProvideCredentials(credentials)
            };
            return new TrustClient(serviceUri, settings, handler, disposeHandler);
        }

        public static TrustClient GetTrustClient(Uri serviceUri, NetworkCredential credentials, bool disposeHandler = true)
        {
            var handler = new HttpClientHandler
            {
                Credentials = new ProvideCredentials(credentials)
            };
            return new TrustClient(serviceUri, handler, disposeHandler);
        }

        public static TrustClient GetTrustClient(Uri serviceUri, RequestSettings settings, bool disposeHandler = true)
        {
            // Uses the default network credentials of the current security context, so the request
            // authenticates as the account the process runs under.
            var handler = new HttpClientHandler
            {
                Credentials = CredentialCache.DefaultNetworkCredentials
            };
            return new TrustClient(serviceUri, settings, handler, disposeHandler);
        }

        public static TrustClient GetTrustClient(Uri serviceUri, bool disposeHandler = true)
        {
            var handler = new HttpClientHandler
            {
                Credentials = CredentialCache.DefaultNetworkCredentials
            };
            return new TrustClient(serviceUri, handler, disposeHandler);
        }

        /// <summary>
        /// GetCloudTrustClient
        /// </summary>
        /// <param name="customer">customer</param>
        /// <returns>TrustClient</returns>
        /// <exception cref="KeyNotFoundException"></exception>
        [SupportedOSPlatform("windows")]
        public static TrustClient GetCloudTrustClient(string customer, string routeTemplate)
        {
            // Null, empty and whitespace-only customers are rejected here, before the registry is
            // read or any URL is built.
            if (string.IsNullOrWhiteSpace(customer))
            {
                throw new ArgumentException("Cannot be null or empty", nameof(customer));
            }
            var serviceUri = BuildTemplatedUrlForService(customer, routeTemplate);
            // No handler is passed, unlike the other factories, so this class sets up no
            // credentials for the cloud client.
            return new TrustClient(serviceUri, (HttpMessageHandler)null, true);
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, NetworkCredential credentials, RequestSettings settings, CancellationToken cancellationToken, bool disposeHandler = true)
        {
            // Awaiting inside the using block keeps the client alive until the GET completes; it
            // is disposed whether the request succeeds, throws or is cancelled.
            using (var client = GetTrustClient(serviceUri, credentials, settings, disposeHandler))
            {
                // The same settings used to build the client are passed again with the request.
                return await client.GetAsync<TokenExchangeResult>(cancellationToken, settings, "tokens").ConfigureAwait(false);
            }
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, NetworkCredential credentials, RequestSettings settings, bool disposeHandler = true)
        {
            // The overloads without settings or a token fill in RequestSettings.Empty and
            // CancellationToken.None, then forward to a core overload.
            return await LogOn(serviceUri, credentials, settings, CancellationToken.None, disposeHandler).ConfigureAwait(false);
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, NetworkCredential credentials, CancellationToken cancellationToken, bool disposeHandler = true)
        {
            return await LogOn(serviceUri, credentials, RequestSettings.Empty, cancellationToken, disposeHandler).ConfigureAwait(false);
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, NetworkCredential credentials, bool disposeHandler = true)
        {
            return await LogOn(serviceUri, credentials, RequestSettings.Empty, CancellationToken.None, disposeHandler).ConfigureAwait(false);
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, RequestSettings settings, CancellationToken cancellationToken, bool disposeHandler = true)
        {
            // The default-credential core overload mirrors the explicit-credential one above.
            using (var client = GetTrustClient(serviceUri, settings, disposeHandler))
            {
                return await client.GetAsync<TokenExchangeResult>(cancellationToken, settings, "tokens").ConfigureAwait(false);
            }
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, RequestSettings settings, bool disposeHandler = true)
        {
            return await LogOn(serviceUri, settings, CancellationToken.None, disposeHandler).ConfigureAwait(false);
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, CancellationToken cancellationToken, bool disposeHandler = true)
        {
            return await LogOn(serviceUri, RequestSettings.Empty, cancellationToken, disposeHandler).ConfigureAwait(false);
        }

        public static async Task<TokenExchangeResult> LogOn(Uri serviceUri, bool disposeHandler = true)
        {
            return await LogOn(serviceUri, RequestSettings.Empty, CancellationToken.None, disposeHandler).ConfigureAwait(false);
        }

        [SupportedOSPlatform("windows")]
        private static string BuildTemplatedUrlForService(string customer, string template)
        {
            // A null or empty template falls back to the RoutingTemplateUri value under the Cws
            // key of HKEY_LOCAL_MACHINE, opened read-only; a missing key raises
            // KeyNotFoundException naming the path.
            if (string.IsNullOrEmpty(template))
            {
                using (var registrykey = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Obrotro\\Identity\\Cws", false))
                {
                    if (registrykey == null)
                    {
                        throw new KeyNotFoundException("SOFTWARE\\Obrotro\\Identity\\Cws");
                    }

                    template = registrykey.GetValue("RoutingTemplateUri").ToString();
                }
            }

            // The placeholders are replaced case-sensitively, [service] first; the template
            // "[service]/[customer]" with customer "c1" gives "trust/c1".
            return template.Replace("[service]", "trust")
                .Replace("[customer]", customer);
        }
    }
}
