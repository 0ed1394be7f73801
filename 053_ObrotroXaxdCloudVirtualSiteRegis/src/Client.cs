/*
 * Calls the virtual site registry over HTTP, with one async method per operation and a blocking
 * twin for each. Every async method picks an HTTP verb and a path below Root and hands them to
 * Send. Send prefixes Root, adds the transaction id header entry and calls
 * ClientBase.SendJsonAsync, typed as that operation's reply model. Paths are built by Site, Escape
 * and Query, which percent-encode caller values and leave out query parameters that were not
 * given. Request bodies are the request models, and operations with nothing to send pass a null
 * body.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.Xaxd.Rest.Client.Core;

namespace Obrotro.Xaxd.Cloud.VirtualSiteRegistry
{
    /// <summary>
    /// The virtual site registry REST client. Paths follow the service registry's REST layout
    /// (api/&lt;registry&gt;/v1/...); the transaction id travels in the Obrotro-TransactionId header.
    /// </summary>
    public class Client : ClientBase, IClient, IDisposable
    {
        /// <summary>
        /// Prefix of every request path. Operation paths are appended to it with no separator, so
        /// it keeps its trailing slash: GetVirtualSiteAsync("abc") requests
        /// api/virtual_site_registry/v1/virtual_site/abc.
        /// </summary>
        private const string Root = "api/virtual_site_registry/v1/";

        /// <summary>
        /// This overload hands the IHttpClientFactory to ClientBase along with the configuration;
        /// the one below passes the configuration alone.
        /// </summary>
        public Client(VirtualSiteRegistryClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration, httpClientFactory)
        {
        }

        public Client(VirtualSiteRegistryClientConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Each synchronous method blocks on its Async twin with no cancellation token.
        /// GetAwaiter().GetResult() rethrows the task's own exception rather than wrapping it in an
        /// AggregateException.
        /// </summary>
        public GetVirtualSitesReplyV1 GetVirtualSites(GetVirtualSitesRequestV1 body, string obrotro_TransactionId = null)
            => GetVirtualSitesAsync(body, obrotro_TransactionId).GetAwaiter().GetResult();

        public HealthCheckResponse Check(string obrotro_TransactionId = null)
            => CheckAsync(obrotro_TransactionId).GetAwaiter().GetResult();

        public GetServiceInfoReplyV1 GetServiceInfo(string obrotro_TransactionId = null)
            => GetServiceInfoAsync(obrotro_TransactionId).GetAwaiter().GetResult();

        public PingReply Ping(string obrotro_TransactionId = null)
            => PingAsync(obrotro_TransactionId).GetAwaiter().GetResult();

        public GetVirtualSiteServiceStatusByServicePoolReplyV1 GetVirtualSiteServiceDesiredStatesByServicePool(string service_pool_id, string service_name, string obrotro_TransactionId = null)
            => GetVirtualSiteServiceDesiredStatesByServicePoolAsync(service_pool_id, service_name, obrotro_TransactionId).GetAwaiter().GetResult();

        public EnumerateVirtualSitesByTagReplyV1 EnumerateVirtualSitesByTag(string tag_key = null, string tag_value = null, string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null)
            => EnumerateVirtualSitesByTagAsync(tag_key, tag_value, enumeration_request_since, enumeration_request_limit, enumeration_request_skipcache, obrotro_TransactionId).GetAwaiter().GetResult();

        public QueryVirtualSitesByTagsReplyV1 QueryVirtualSitesByTags(QueryVirtualSitesByTagsRequestV1 body, string obrotro_TransactionId = null)
            => QueryVirtualSitesByTagsAsync(body, obrotro_TransactionId).GetAwaiter().GetResult();

        public EnumerateVirtualSitesReplyV1 EnumerateVirtualSites(string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null)
            => EnumerateVirtualSitesAsync(enumeration_request_since, enumeration_request_limit, enumeration_request_skipcache, obrotro_TransactionId).GetAwaiter().GetResult();

        public GetVirtualSiteReplyV1 GetVirtualSite(string virtual_site_id, string obrotro_TransactionId = null)
            => GetVirtualSiteAsync(virtual_site_id, obrotro_TransactionId).GetAwaiter().GetResult();

        public DeleteVirtualSiteReplyV1 DeleteVirtualSite(string virtual_site_id, string obrotro_TransactionId = null)
            => DeleteVirtualSiteAsync(virtual_site_id, obrotro_TransactionId).GetAwaiter().GetResult();

        public CreateVirtualSiteReplyV1 CreateVirtualSite(string virtual_site_id, CreateVirtualSiteRequestV1 body, string obrotro_TransactionId = null)
            => CreateVirtualSiteAsync(virtual_site_id, body, obrotro_TransactionId).GetAwaiter().GetResult();

        public UpdateVirtualSiteReplyV1 UpdateVirtualSite(string virtual_site_id, UpdateVirtualSiteRequestV1 body, string obrotro_TransactionId = null)
            => UpdateVirtualSiteAsync(virtual_site_id, body, obrotro_TransactionId).GetAwaiter().GetResult();

        public UpdateVirtualSiteServiceStatusReplyV1 UpdateVirtualSiteServiceStatus(string virtual_site_id, UpdateVirtualSiteServiceStatusRequestV1 body, string obrotro_TransactionId = null)
            => UpdateVirtualSiteServiceStatusAsync(virtual_site_id, body, obrotro_TransactionId).GetAwaiter().GetResult();

        public UpdateVirtualSiteServicesReplyV1 UpdateVirtualSiteServices(string virtual_site_id, UpdateVirtualSiteServicesRequestV1 body, string obrotro_TransactionId = null)
            => UpdateVirtualSiteServicesAsync(virtual_site_id, body, obrotro_TransactionId).GetAwaiter().GetResult();

        public UpdateVirtualSiteTagsReplyV1 UpdateVirtualSiteTags(string virtual_site_id, UpdateVirtualSiteTagsRequestV1 body, string obrotro_TransactionId = null)
            => UpdateVirtualSiteTagsAsync(virtual_site_id, body, obrotro_TransactionId).GetAwaiter().GetResult();

        public GetAuditEntriesReplyV1 GetAuditEntries(string virtual_site_id, GetAuditEntriesRequestV1 body, string obrotro_TransactionId = null)
            => GetAuditEntriesAsync(virtual_site_id, body, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// This read is sent as a POST because the ids to fetch travel in the JSON body. The reply
        /// is a string-keyed dictionary of VirtualSiteWithStatusV1 values.
        /// </summary>
        public Task<GetVirtualSitesReplyV1> GetVirtualSitesAsync(GetVirtualSitesRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<GetVirtualSitesReplyV1>(HttpMethod.Post, "virtual_sites", body, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Health, service info and ping are plain GETs with no body and no parameters beyond the
        /// transaction id.
        /// </summary>
        public Task<HealthCheckResponse> CheckAsync(string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<HealthCheckResponse>(HttpMethod.Get, "health", null, obrotro_TransactionId, cancellationToken);

        public Task<GetServiceInfoReplyV1> GetServiceInfoAsync(string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<GetServiceInfoReplyV1>(HttpMethod.Get, "service_info", null, obrotro_TransactionId, cancellationToken);

        public Task<PingReply> PingAsync(string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<PingReply>(HttpMethod.Get, "ping", null, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Both segments go through Escape, so a null pool id or service name becomes an empty
        /// segment (service_pool//service/x) instead of throwing, unlike the site operations.
        /// </summary>
        public Task<GetVirtualSiteServiceStatusByServicePoolReplyV1> GetVirtualSiteServiceDesiredStatesByServicePoolAsync(string service_pool_id, string service_name, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<GetVirtualSiteServiceStatusByServicePoolReplyV1>(HttpMethod.Get, $"service_pool/{Escape(service_pool_id)}/service/{Escape(service_name)}", null, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Null arguments are left out of the query string. The limit is formatted with ToString
        /// and skipcache is lower-cased, so tag_key "env", limit 50 and skipcache true give
        /// virtual_site_by_tag?tag.key=env&amp;enumeration_request.limit=50&amp;enumeration_request.skipcache=true.
        /// </summary>
        public Task<EnumerateVirtualSitesByTagReplyV1> EnumerateVirtualSitesByTagAsync(string tag_key = null, string tag_value = null, string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<EnumerateVirtualSitesByTagReplyV1>(HttpMethod.Get, "virtual_site_by_tag" + Query(("tag.key", tag_key), ("tag.value", tag_value), ("enumeration_request.since", enumeration_request_since), ("enumeration_request.limit", enumeration_request_limit?.ToString()), ("enumeration_request.skipcache", enumeration_request_skipcache?.ToString().ToLowerInvariant())), null, obrotro_TransactionId, cancellationToken);

        public Task<QueryVirtualSitesByTagsReplyV1> QueryVirtualSitesByTagsAsync(QueryVirtualSitesByTagsRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<QueryVirtualSitesByTagsReplyV1>(HttpMethod.Post, "virtual_site_search", body, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Takes the same paging parameters as the by-tag listing but has no tag filter; with all
        /// three null the path is plain virtual_site.
        /// </summary>
        public Task<EnumerateVirtualSitesReplyV1> EnumerateVirtualSitesAsync(string enumeration_request_since = null, int? enumeration_request_limit = null, bool? enumeration_request_skipcache = null, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<EnumerateVirtualSitesReplyV1>(HttpMethod.Get, "virtual_site" + Query(("enumeration_request.since", enumeration_request_since), ("enumeration_request.limit", enumeration_request_limit?.ToString()), ("enumeration_request.skipcache", enumeration_request_skipcache?.ToString().ToLowerInvariant())), null, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Site throws ArgumentNullException for a null id while the path is being built, so no
        /// request is sent.
        /// </summary>
        public Task<GetVirtualSiteReplyV1> GetVirtualSiteAsync(string virtual_site_id, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<GetVirtualSiteReplyV1>(HttpMethod.Get, Site(virtual_site_id), null, obrotro_TransactionId, cancellationToken);

        public Task<DeleteVirtualSiteReplyV1> DeleteVirtualSiteAsync(string virtual_site_id, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<DeleteVirtualSiteReplyV1>(HttpMethod.Delete, Site(virtual_site_id), null, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Create is a POST and update is a PUT on the same site path; each sends its request model
        /// as the body.
        /// </summary>
        public Task<CreateVirtualSiteReplyV1> CreateVirtualSiteAsync(string virtual_site_id, CreateVirtualSiteRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<CreateVirtualSiteReplyV1>(HttpMethod.Post, Site(virtual_site_id), body, obrotro_TransactionId, cancellationToken);

        public Task<UpdateVirtualSiteReplyV1> UpdateVirtualSiteAsync(string virtual_site_id, UpdateVirtualSiteRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<UpdateVirtualSiteReplyV1>(HttpMethod.Put, Site(virtual_site_id), body, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Service status, services and tags are updated as separate sub-resources under the site
        /// path, each by PUT with its own request model.
        /// </summary>
        public Task<UpdateVirtualSiteServiceStatusReplyV1> UpdateVirtualSiteServiceStatusAsync(string virtual_site_id, UpdateVirtualSiteServiceStatusRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<UpdateVirtualSiteServiceStatusReplyV1>(HttpMethod.Put, Site(virtual_site_id) + "/service_status", body, obrotro_TransactionId, cancellationToken);

        public Task<UpdateVirtualSiteServicesReplyV1> UpdateVirtualSiteServicesAsync(string virtual_site_id, UpdateVirtualSiteServicesRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<UpdateVirtualSiteServicesReplyV1>(HttpMethod.Put, Site(virtual_site_id) + "/services", body, obrotro_TransactionId, cancellationToken);

        public Task<UpdateVirtualSiteTagsReplyV1> UpdateVirtualSiteTagsAsync(string virtual_site_id, UpdateVirtualSiteTagsRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<UpdateVirtualSiteTagsReplyV1>(HttpMethod.Put, Site(virtual_site_id) + "/tags", body, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Audit entries are read by POST, with the query carried in the GetAuditEntriesRequestV1
        /// body.
        /// </summary>
        public Task<GetAuditEntriesReplyV1> GetAuditEntriesAsync(string virtual_site_id, GetAuditEntriesRequestV1 body, string obrotro_TransactionId = null, CancellationToken cancellationToken = default)
            => Send<GetAuditEntriesReplyV1>(HttpMethod.Post, Site(virtual_site_id) + "/audit", body, obrotro_TransactionId, cancellationToken);

        /// <summary>Nothing to release: the HttpClient belongs to the factory or lives with the configuration's pipeline.</summary>
        public void Dispose()
        {
        }

        /// <summary>
        /// Gives ClientBase a VirtualSiteRegistryClientException built from the message, HTTP
        /// status code and response text, with the last two constructor arguments left null.
        /// </summary>
        protected override Exception CreateException(string message, int statusCode, string response)
            => new VirtualSiteRegistryClientException(message, statusCode, response, null, null);

        /// <summary>
        /// Every operation goes through here. It joins Root to the path and passes a new header
        /// dictionary holding the transaction id; the entry is present on every call, with a null
        /// value when the caller gave no id.
        /// </summary>
        private Task<T> Send<T>(HttpMethod method, string path, object body, string transactionId, CancellationToken cancellationToken)
            => SendJsonAsync<T>(method, Root + path, body, new Dictionary<string, string> { ["Obrotro-TransactionId"] = transactionId }, cancellationToken);

        /// <summary>
        /// Fails fast on a null id. The id is percent-encoded, so a value such as "a/b" stays one
        /// segment (virtual_site/a%2Fb) rather than reaching a different route.
        /// </summary>
        private static string Site(string virtualSiteId)
            => "virtual_site/" + Escape(virtualSiteId ?? throw new ArgumentNullException(nameof(virtualSiteId)));

        /// <summary>
        /// Maps null to an empty string before encoding, since Uri.EscapeDataString throws on null;
        /// "a b" becomes "a%20b".
        /// </summary>
        private static string Escape(string value) => Uri.EscapeDataString(value ?? string.Empty);

        /// <summary>
        /// Turns name/value pairs into a query string in argument order; names are written as given
        /// and only values are encoded.
        /// </summary>
        private static string Query(params (string Name, string Value)[] parameters)
        {
            var parts = new List<string>();
            foreach (var (name, value) in parameters)
            {
                // A null value means the parameter was not given, so it is dropped; an empty
                // string is kept and written as name=.
                if (value != null)
                {
                    parts.Add(name + "=" + Uri.EscapeDataString(value));
                }
            }
            // When every value is null nothing is appended, not even the question mark. Otherwise
            // the pairs are joined with &, so ("a","1"),("b",null),("c","x y") give ?a=1&c=x%20y.
            return parts.Count == 0 ? string.Empty : "?" + string.Join("&", parts);
        }
    }
}
