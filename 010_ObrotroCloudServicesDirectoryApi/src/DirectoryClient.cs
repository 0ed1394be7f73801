using Obrotro.CloudServices.Directory.Api.Client.Models;
using Obrotro.CloudServices.ServiceRuntime.ApiClient;
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Obrotro.CloudServices.Directory.Api.Client
{
    public sealed class DirectoryClient : ServiceClient, IDirectoryClient
    {
        private const string PingUri = "ping";
        private const string UsersUri = "users/query";
        private const string UsersFromGroupsUri = "groups/users";
        private const string ObjectsUri = "objects/query";
        private const string UserStatusUri = "users/status";


        /// <summary>
        /// Constructor for DirectoryClient specifying a service URL and optional request handler.
        /// </summary>
        /// <param name="serviceUri">URL of the client.</param>
        /// <param name="handler">HttpHandler for request chain, default is null.</param>
        /// <param name="disposeHandler">Specifies whether the DirectoryClient should dispose the underlying HttpHandlers.</param>
        public DirectoryClient(Uri serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, handler, disposeHandler) { }

        /// <summary>
        /// Constructor for DirectoryClient specifying a service URL, service key parameters, and optional request handler.
        /// </summary>
        /// <param name="serviceUri">URL of the client.</param>
        /// <param name="parameters">Parameters of the service key</param>
        /// <param name="handler">HttpHandler for request chain, default is null.</param>
        /// <param name="disposeHandler">Specifies whether the DirectoryClient should dispose the underlying HttpHandlers.</param>
        public DirectoryClient(Uri serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, parameters, handler, disposeHandler) { }

        /// <summary>
        /// Constructor for DirectoryClient specifying the Url, request settings and optional request handlers.
        /// </summary>
        /// <param name="serviceUri">Root Url of the client.</param>
        /// <param name="settings">Request settings for headers.</param>
        /// <param name="handler">HttpHandler for request chain.</param>
        /// <param name="disposeHandler">Specifies whether the DirectoryClient should dispose the underlying HttpHandlers.</param>
        public DirectoryClient(Uri serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, settings, handler, disposeHandler) { }

        /// <summary>
        /// Constructor for DirectoryClient specifying a service URL and optional request handler.
        /// </summary>
        /// <param name="serviceUri">URL of the client as string.</param>
        /// <param name="handler">HttpHandler for request chain, default is null.</param>
        /// <param name="disposeHandler">Specifies whether the DirectoryClient should dispose the underlying HttpHandlers.</param>
        public DirectoryClient(string serviceUri, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, handler, disposeHandler) { }

        /// <summary>
        /// Constructor for DirectoryClient specifying a service URL, service key parameters, and optional request handler.
        /// </summary>
        /// <param name="serviceUri">URL of the client as string.</param>
        /// <param name="parameters">Parameters of the service key</param>
        /// <param name="handler">HttpHandler for request chain, default is null.</param>
        /// <param name="disposeHandler">Specifies whether the DirectoryClient should dispose the underlying HttpHandlers.</param>
        public DirectoryClient(string serviceUri, ServiceKeyParameters parameters, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, parameters, handler, disposeHandler) { }

        /// <summary>
        /// Constructor for DirectoryClient specifying the Url, request settings and optional request handlers.
        /// </summary>
        /// <param name="serviceUri">Root Url of the client.</param>
        /// <param name="settings">Request settings for headers.</param>
        /// <param name="handler">HttpHandler for request chain.</param>
        /// <param name="disposeHandler">Specifies whether the DirectoryClient should dispose the underlying HttpHandlers.</param>
        public DirectoryClient(string serviceUri, RequestSettings settings, HttpMessageHandler handler = null, bool disposeHandler = true) :
            base(serviceUri, settings, handler, disposeHandler) { }

        /// <summary>
        /// PingAsync
        /// </summary>
        /// <returns>Ping result.</returns>
        /// <exception cref="DirectoryException"/>
        public async Task<bool> Ping()
        {
            return await Ping(CancellationToken.None)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// PingAsync
        /// </summary>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>Ping result.</returns>
        /// <exception cref="DirectoryException"/>
        public async Task<bool> Ping(CancellationToken cancellationToken)
        {
            // SendAsync has already thrown DirectoryException for any non-success status, so only
            // a success response is read here.
            using var response = await SendAsync(() => RawGetAsync(cancellationToken, PingUri))
                .ConfigureAwait(false);
            return await ReadContentAsync<bool>(response, cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list of users based on the Directory context, filtered by the query options.
        /// </summary>
        /// <param name="queryOptions">Query options</param>
        /// <param name="directoryContext">Directory context.</param>
        /// <param name="includeGroups">Include groups. Optional. Default: false</param>
        /// <returns>List of users.</returns>
        /// <exception cref="DirectoryException"/>
        public Task<UsersModel> GetUsers(RequestQueryOptions queryOptions = null, IDirectoryContext directoryContext = null, bool includeGroups = false)
        {
            // Null arguments are replaced with defaults: the options ask for the "+default"
            // attributes with Skip 0 and Take 99. The bare DirectoryContext falls to the
            // IdentityProvider.All branch of GetDirectoryRequest.
            return GetUsers(queryOptions ?? new RequestQueryOptions(), directoryContext ?? new DirectoryContext(), includeGroups, CancellationToken.None);
        }

        /// <summary>
        /// Gets a list of users based on the Directory context, filtered by the query options.
        /// </summary>
        /// <param name="queryOptions">Query options</param>
        /// <param name="directoryContext">Directory context.</param>
        /// <param name="includeGroups">Include groups. Optional. Default: false</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>List of users.</returns>
        /// <exception cref="DirectoryException"/>
        public async Task<UsersModel> GetUsers(RequestQueryOptions queryOptions, IDirectoryContext directoryContext, bool includeGroups, CancellationToken cancellationToken)
        {
            const string uri = "/users/query";
            // This changes the caller's options object. The includeGroups argument always wins
            // over any IncludeGroups value set on queryOptions.
            queryOptions.IncludeGroups = includeGroups;
            // Unlike the overload above, this one does not replace null queryOptions, so a null
            // here throws NullReferenceException.
            var request = GetDirectoryRequest(queryOptions.Attributes, directoryContext, queryOptions);
            using var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, uri, request))
                .ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                var message = response.ReasonPhrase;
                var detail = await response.Content.ReadAsStringAsync()
                    .ConfigureAwait(false);
                throw new DirectoryException(message, detail, response.StatusCode, null);
            }

            return await ReadContentAsync<UsersModel>(response, cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Pages through the users of the given groups. Pass Next from the previous GroupUsersModel
        /// as next to get the following page.
        /// </summary>
        public async Task<GroupUsersModel> GetUsersFromGroups(IEnumerable<GroupRequest> groups, string? next = null,
            int take = 100, bool dedupeResults = true, CancellationToken cancellationToken = new CancellationToken())
        {
            // A null next renders as an empty value and the bool renders as "True"/"False". For
            // example, next null and take 100 give
            // "/groups/users?next=&take=100&dedupeResults=True".
            var uri = $"/{UsersFromGroupsUri}?next={Uri.EscapeDataString(next ?? string.Empty)}&take={take}&dedupeResults={dedupeResults}";
            // The groups sequence is not materialized here; it is enumerated when the request is
            // serialized.
            var request = GetUsersFromGroupsRequest(groups);
            using var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, uri, request))
                .ConfigureAwait(false);
            if (!response.IsSuccessStatusCode)
            {
                var message = response.ReasonPhrase;
                var detail = await response.Content.ReadAsStringAsync()
                    .ConfigureAwait(false);
                throw new DirectoryException(message, detail, response.StatusCode, null);
            }

            return await ReadContentAsync<GroupUsersModel>(response, cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Gets a list of objects based on the Directory context, filtered by the query options.
        /// </summary>
        /// <param name="queryOptions">Query options</param>
        /// <param name="directoryContext">Directory context.</param>
        /// <param name="includeGroups">Include groups. Optional. Default: false</param>
        /// <returns>List of users and groups.</returns>
        /// <exception cref="DirectoryException"/>
        public Task<UsersModel> GetObjects(RequestQueryOptions queryOptions = null, IDirectoryContext directoryContext = null, bool includeGroups = false)
        {
            return GetObjects(queryOptions ?? new RequestQueryOptions(), directoryContext ?? new DirectoryContext(), includeGroups, CancellationToken.None);
        }

        /// <summary>
        /// Gets a list of objects based on the Directory context, filtered by the query options.
        /// </summary>
        /// <param name="queryOptions">Query options</param>
        /// <param name="directoryContext">Directory context.</param>
        /// <param name="includeGroups">Include groups. Optional. Default: false</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>List of users and groups.</returns>
        /// <exception cref="DirectoryException"/>
        public async Task<UsersModel> GetObjects(RequestQueryOptions queryOptions, IDirectoryContext directoryContext, bool includeGroups, CancellationToken cancellationToken)
        {
            // Same request shape as GetUsers, sent to the objects endpoint; the result can hold
            // users and groups.
            const string uri = "/objects/query";
            queryOptions.IncludeGroups = includeGroups;
            var request = GetDirectoryRequest(queryOptions.Attributes, directoryContext, queryOptions);
            using var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, uri, request))
                .ConfigureAwait(false);
            return await ReadContentAsync<UsersModel>(response, cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Validates whether a user is active based on the last token refresh.
        /// </summary>
        /// <param name="userStatusRequest">Object property of certain user status.</param>
        /// <param name="cancellationToken">Cancellation token.</param>
        /// <returns>User status and optional synthesized DisplayName.</returns>
        /// <exception cref="DirectoryException"/>
        public async Task<UsersModel> ValidateUser(UserStatusRequest userStatusRequest, CancellationToken cancellationToken = new CancellationToken())
        {
            // userStatusRequest is posted as given; its provider fields are not filled in from any
            // context.
            const string uri = "/users/status";
            using var response = await SendAsync(() => RawPostJsonAsync(cancellationToken, uri, userStatusRequest))
                .ConfigureAwait(false);
            return await ReadContentAsync<UsersModel>(response, cancellationToken)
                .ConfigureAwait(false);
        }

        /// <summary>
        /// Any exception, including cancellation and timeouts, leaves this method as a
        /// DirectoryException. Transport failures become 503 ServiceUnavailable.
        /// </summary>
        private static async Task<HttpResponseMessage> SendAsync(Func<Task<HttpResponseMessage>> sendFunc, bool ignoreNotFound = false)
        {
            try
            {
                var response = await sendFunc()
                    .ConfigureAwait(false);

                // The 404 check must come before the success check, or a 404 would throw instead
                // of returning null.
                if (ignoreNotFound && response.StatusCode == HttpStatusCode.NotFound)
                {
                    return null;
                }

                if (!response.IsSuccessStatusCode)
                {
                    var message = response.ReasonPhrase;
                    // Content may be null, so Detail falls back to an empty string rather than
                    // throwing inside the error path.
                    var detail = response.Content == null
                    ? string.Empty
                    : await response.Content.ReadAsStringAsync()
                        .ConfigureAwait(false);
                    // Reason and Message both carry the reason phrase; the response body goes into
                    // Detail.
                    throw new DirectoryException(response.ReasonPhrase, message, detail, response.StatusCode, null);
                }

                return response;
            }
            catch (DirectoryException)
            {
                // Rethrown as is, so a status error raised above is not wrapped again as a 503.
                throw;
            }
            catch (Exception e)
            {
                // For HttpRequestException the inner exception usually carries the socket or TLS
                // cause, which is more useful than the outer message.
                var detail = e is HttpRequestException && e.InnerException != null ? e.InnerException.Message : e.Message;
                throw new DirectoryException("ServiceUnavailable"
                    , Properties.Resources.ServiceUnavailable, detail, HttpStatusCode.ServiceUnavailable, e);
            }
        }

        /// <summary>
        /// The runtime type of the context picks the branch; its IdentityProvider property is not
        /// read. Only the default branch replaces null attributes with "+default"; the others send
        /// null as given.
        /// </summary>
        private static DirectoryRequest GetDirectoryRequest(IList<string> attributes, IDirectoryContext directoryContext, RequestQueryOptions queryParams)
        {
            DirectoryRequest request;
            switch (directoryContext)
            {
                case DirectoryContextAd ad:
                    request = new DirectoryRequest
                    {
                        IdentityProvider = IdentityProvider.AD,
                        Forest = ad.Forest,
                        Domain = ad.Domain,
                        Attributes = attributes
                    };
                    break;
                case DirectoryContextAzureAd ad:
                    request = new DirectoryRequest
                    {
                        IdentityProvider = IdentityProvider.AzureAD,
                        TenantId = ad.TenantId,
                        Attributes = attributes
                    };
                    break;
                // Google needs no forest, domain or tenant, so only the provider and attributes
                // are sent.
                case DirectoryContextGoogle google:
                    request = new DirectoryRequest
                    {
                        IdentityProvider = IdentityProvider.Google,
                        Attributes = attributes
                    };
                    break;
                case DirectoryContextOkta okta:
                    request = new DirectoryRequest
                    {
                        IdentityProvider = IdentityProvider.Okta,
                        Domain = okta.Domain,
                        Attributes = attributes
                    };
                    break;
                // Covers a null context, the internal DirectoryContext and any other
                // IDirectoryContext implementation.
                default:
                    request = new DirectoryRequest
                    {
                        IdentityProvider = IdentityProvider.All,
                        Attributes = attributes ?? new List<string> { "+default" }
                    };
                    break;
            }

            // Only these five fields are copied, and Attributes travels outside QueryParams. Skip
            // and Take default to 0 and 99, so they go out alongside Next unless the caller sets
            // them to null.
            request.QueryParams = new FilterOptions
            {
                Filter = queryParams.Filter,
                Next = queryParams.Next,
                Skip = queryParams.Skip,
                Take = queryParams.Take,
                IncludeGroups = queryParams.IncludeGroups
            };
            return request;
        }

        private static UsersFromGroupsRequest GetUsersFromGroupsRequest(IEnumerable<GroupRequest> groups)
        {
            return new UsersFromGroupsRequest
            {
                Groups = groups
            };
        }
    }
}
