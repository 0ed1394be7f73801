/*
 * Client for a policy-set query service, built on ServiceClient. QueryPolicySetsAsync validates
 * the identities and posts them to policySets/query through SendAsync. It then reads the body as a
 * PolicySetQueryResult. SendAsync turns error statuses and send failures into
 * PolicySetsClientException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.PolicySets.Client.Models;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;

namespace Obrotro.CloudServices.PolicySets.Client
{
    public sealed class PolicySetsClient : ServiceClient, IPolicySetsClient
    {
        /// <summary>
        /// Returns the response only when its status is a success, and the caller must dispose it.
        /// With ignoreNotFound, a 404 gives null instead.
        /// </summary>
        private static async Task<HttpResponseMessage> SendAsync(Func<Task<HttpResponseMessage>> sendFunc, bool ignoreNotFound = false)
        {
            HttpResponseMessage response = null;

            try
            {
                response = await sendFunc().ConfigureAwait(false);

                if (ignoreNotFound && response.StatusCode == HttpStatusCode.NotFound)
                {
                    response.Dispose();
                    return null;
                }

                if (response.IsSuccessStatusCode) return response;

                // The body text becomes the exception message, or an empty string when there is no
                // content.
                string errorMessage = response.Content != null ? await response.Content.ReadAsStringAsync().ConfigureAwait(false) : string.Empty;
                response.Dispose();
                throw new PolicySetsClientException(response.StatusCode, response.ReasonPhrase, errorMessage, null);
            }
            catch (PolicySetsClientException)
            {
                // Catches the exception thrown above so that it is rethrown unchanged rather than
                // rewrapped by the general handler below.
                response?.Dispose();
                throw;
            }
            catch (Exception ex)
            {
                response?.Dispose();
                // Any other failure from the send, cancellation included, is reported as 503
                // ServiceUnavailable. For an HttpRequestException with an inner exception, the
                // inner message is used.
                string message = ex is HttpRequestException && ex.InnerException != null ? ex.InnerException.Message : ex.Message;
                throw new PolicySetsClientException(HttpStatusCode.ServiceUnavailable, "ServiceUnavailable", message, ex);
            }
        }

        /// <summary>
        /// Each constructor hands its arguments to the matching ServiceClient constructor first, so
        /// the URI check here runs after the base already has the value.
        /// </summary>
        public PolicySetsClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
            ThrowIfNull(serviceUri, nameof(serviceUri));
        }

        public PolicySetsClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, parameters, handler, disposeHandler)
        {
            ThrowIfNull(serviceUri, nameof(serviceUri));
        }

        public PolicySetsClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, settings, handler, disposeHandler)
        {
            ThrowIfNull(serviceUri, nameof(serviceUri));
        }

        /// <summary>
        /// String overloads also reject an empty URI, while the Uri overloads check only for null.
        /// </summary>
        public PolicySetsClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, handler, disposeHandler)
        {
            ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
        }

        public PolicySetsClient(string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, parameters, handler, disposeHandler)
        {
            ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
        }

        public PolicySetsClient(string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true)
            : base(serviceUri, settings, handler, disposeHandler)
        {
            ThrowIfNullOrEmpty(serviceUri, nameof(serviceUri));
        }

        public async Task<PolicySetQueryResult> QueryPolicySetsAsync(IEnumerable<PolicySetIdentity> identities, CancellationToken? cancellationToken = null)
        {
            ThrowIfNull(identities, nameof(identities));
            // An empty sequence is rejected before any element is checked.
            ThrowIfInvalid(!identities.Any(), nameof(identities), $"!{nameof(identities)}.{nameof(Nullable<CancellationToken>.HasValue)}");
            // Both Any and this loop enumerate identities, so a lazily built sequence is evaluated
            // at least twice. The first bad element stops the call before anything is sent.
            foreach (var policySetIdentity in identities)
            {
                ThrowIfNull(policySetIdentity, nameof(policySetIdentity));
                ThrowIfNullOrEmpty(policySetIdentity.Id, nameof(policySetIdentity.Id));
                ThrowIfNullOrEmpty(policySetIdentity.Type, nameof(policySetIdentity.Type));
            }

            // The identities are posted wrapped in an object with a single Identities property.
            var model = new { Identities = identities };
            // A null token becomes CancellationToken.None, so no cancellation is ever requested.
            var cancelToken = cancellationToken ?? CancellationToken.None;
            // ignoreNotFound is left false, so a 404 throws and response is never null here. The
            // using block disposes the response once the body has been read.
            using (var response = await SendAsync(() => RawPostJsonAsync(cancelToken, "policySets/query", model)).ConfigureAwait(false))
            {
                return await ReadContentAsync<PolicySetQueryResult>(response, cancelToken).ConfigureAwait(false);
            }
        }
    }
}
