/*
 * Maps each ACL store operation to one HTTP call through the base class's SendJsonAsync. Every
 * operation is a pair: the async method chooses the HTTP method, builds the path and optional body
 * and hands them to Send, and the synchronous method blocks on it. Path segments pass through E,
 * optional query parameters are gathered by Q, which drops null values, and nullable booleans are
 * lowercased by B. Send attaches the transaction id header to each request, and CreateException
 * supplies the exception type used for failures.
 */
namespace Obrotro.Xaxd.Cloud.AclStore
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Microsoft.Extensions.Logging;
    using Obrotro.Xaxd.Rest.Client.Interfaces;

    /// <summary>
    /// The ACL store REST client. Every call goes under api/acl/ (stores, providers, rpc,
    /// {store}/{provider}/{identity} with its aliases, policies, audit, enable and disable); the
    /// transaction id travels in the Obrotro-TransactionId header and a failed call throws
    /// AclStoreClientException with its status code.
    /// </summary>
    public class Client : AclStoreClientBase, IClient
    {
        /// <summary>
        /// All three constructors only forward to AclStoreClientBase: the first two take the ACL
        /// store configuration and an IHttpClientFactory, with or without a logger, the third a
        /// general ClientConfiguration.
        /// </summary>
        public Client(AclStoreClientConfiguration configuration, IHttpClientFactory httpClientFactory, ILogger<Client> logger) : base(configuration, httpClientFactory, logger)
        {
        }

        public Client(AclStoreClientConfiguration configuration, IHttpClientFactory httpClientFactory) : base(configuration, httpClientFactory)
        {
        }

        public Client(ClientConfiguration configuration) : base(configuration)
        {
        }

        /// <summary>
        /// Each synchronous method blocks the calling thread on its async twin with
        /// GetAwaiter().GetResult(), which rethrows the original exception rather than an
        /// AggregateException; these forms take no cancellation token.
        /// </summary>
        public System.Collections.Generic.ICollection<Store> GetAclStoresAll(string obrotro_TransactionId = null)
            => GetAclStoresAllAsync(obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// GET with no body and no query; GetAclStoresAsync below differs only in using the path
        /// api/acl/stores.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Store>> GetAclStoresAllAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<System.Collections.Generic.ICollection<Store>>(HttpMethod.Get, "api/acl/stores/all", null, obrotro_TransactionId, cancellationToken);

        public System.Collections.Generic.ICollection<Store> GetAclStores(string obrotro_TransactionId = null)
            => GetAclStoresAsync(obrotro_TransactionId).GetAwaiter().GetResult();

        public System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Store>> GetAclStoresAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<System.Collections.Generic.ICollection<Store>>(HttpMethod.Get, "api/acl/stores", null, obrotro_TransactionId, cancellationToken);

        public System.Collections.Generic.ICollection<string> GetIdentityProviders(string obrotro_TransactionId = null)
            => GetIdentityProvidersAsync(obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// GET api/acl/providers; the reply is read as a plain collection of strings.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.ICollection<string>> GetIdentityProvidersAsync(string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<System.Collections.Generic.ICollection<string>>(HttpMethod.Get, "api/acl/providers", null, obrotro_TransactionId, cancellationToken);

        public RpcResponse ExecuteRpc(RpcRequest request, string obrotro_TransactionId = null)
            => ExecuteRpcAsync(request, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// The request becomes the JSON body of a POST to api/acl/rpc, and the reply is read as
        /// RpcResponse.
        /// </summary>
        public System.Threading.Tasks.Task<RpcResponse> ExecuteRpcAsync(RpcRequest request, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<RpcResponse>(HttpMethod.Post, "api/acl/rpc", request, obrotro_TransactionId, cancellationToken);

        public System.Collections.Generic.ICollection<Acl> GetAclsFromStore(string store, string provider, System.Nullable<int> limit = default, string sinceIdentity = null, System.Collections.Generic.IEnumerable<string> identities = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null)
            => GetAclsFromStoreAsync(store, provider, limit, sinceIdentity, identities, skipCache, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// For example, store "main", provider "aad", limit 50 and identities ["a b", "c"] give
        /// api/acl/main/aad?limit=50&amp;identities=a%20b%2Cc: identities are comma-joined first,
        /// then the joined text is escaped. An empty identities collection joins to an empty
        /// string, which Q keeps, giving identities= with no value.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Acl>> GetAclsFromStoreAsync(string store, string provider, System.Nullable<int> limit = default, string sinceIdentity = null, System.Collections.Generic.IEnumerable<string> identities = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<System.Collections.Generic.ICollection<Acl>>(HttpMethod.Get, $"api/acl/{E(store)}/{E(provider)}" + Q(("limit", limit?.ToString()), ("sinceIdentity", sinceIdentity), ("identities", identities == null ? null : string.Join(",", identities)), ("skipCache", B(skipCache))), null, obrotro_TransactionId, cancellationToken);

        public Acl GetAcl(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null)
            => GetAclAsync(store, provider, identity, skipCache, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// skipCache true appends ?skipCache=true; left null, no query is added and the path ends
        /// at the identity.
        /// </summary>
        public System.Threading.Tasks.Task<Acl> GetAclAsync(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<Acl>(HttpMethod.Get, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}" + Q(("skipCache", B(skipCache))), null, obrotro_TransactionId, cancellationToken);

        public Acl UpdateAcl(string store, string provider, string identity, AclStorePatchParams patchParams, string obrotro_TransactionId = null)
            => UpdateAclAsync(store, provider, identity, patchParams, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// PATCH with patchParams as the JSON body; the updated Acl is read from the reply.
        /// </summary>
        public System.Threading.Tasks.Task<Acl> UpdateAclAsync(string store, string provider, string identity, AclStorePatchParams patchParams, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<Acl>(HttpMethod.Patch, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}", patchParams, obrotro_TransactionId, cancellationToken);

        public void DeleteAcl(string store, string provider, string identity, string obrotro_TransactionId = null)
            => DeleteAclAsync(store, provider, identity, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Send&lt;object&gt; is used because nothing is read from the reply; its
        /// Task&lt;object&gt; is returned as a plain Task.
        /// </summary>
        public System.Threading.Tasks.Task DeleteAclAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<object>(HttpMethod.Delete, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}", null, obrotro_TransactionId, cancellationToken);

        public Acl NewAcl(string store, AclBase acl, string obrotro_TransactionId = null)
            => NewAclAsync(store, acl, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Only the store is in the path; everything else about the new entry travels in the acl
        /// body of the POST.
        /// </summary>
        public System.Threading.Tasks.Task<Acl> NewAclAsync(string store, AclBase acl, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<Acl>(HttpMethod.Post, $"api/acl/{E(store)}", acl, obrotro_TransactionId, cancellationToken);

        public Acl DisableAcl(string store, string provider, string identity, string obrotro_TransactionId = null)
            => DisableAclAsync(store, provider, identity, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Disable and enable are POSTs with no body to the identity path plus /disable or /enable,
        /// each reading back an Acl.
        /// </summary>
        public System.Threading.Tasks.Task<Acl> DisableAclAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<Acl>(HttpMethod.Post, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/disable", null, obrotro_TransactionId, cancellationToken);

        public Acl EnableAcl(string store, string provider, string identity, string obrotro_TransactionId = null)
            => EnableAclAsync(store, provider, identity, obrotro_TransactionId).GetAwaiter().GetResult();

        public System.Threading.Tasks.Task<Acl> EnableAclAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<Acl>(HttpMethod.Post, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/enable", null, obrotro_TransactionId, cancellationToken);

        public System.Collections.Generic.ICollection<AuditEntry> GetAclAudit(string store, string provider, string identity, System.Nullable<int> limit = default, System.Nullable<long> sinceEpoch = default, string obrotro_TransactionId = null)
            => GetAclAuditAsync(store, provider, identity, limit, sinceEpoch, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// limit and sinceEpoch are formatted with ToString and dropped when null, so giving only
        /// limit 20 yields .../audit?limit=20.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AuditEntry>> GetAclAuditAsync(string store, string provider, string identity, System.Nullable<int> limit = default, System.Nullable<long> sinceEpoch = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<System.Collections.Generic.ICollection<AuditEntry>>(HttpMethod.Get, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/audit" + Q(("limit", limit?.ToString()), ("sinceEpoch", sinceEpoch?.ToString())), null, obrotro_TransactionId, cancellationToken);

        public Acl GetAclAlias(string store, string provider, string identity, string alias, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null)
            => GetAclAliasAsync(store, provider, identity, alias, skipCache, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// alias is escaped like the other segments, so "a/b" becomes a%2Fb and stays a single path
        /// segment.
        /// </summary>
        public System.Threading.Tasks.Task<Acl> GetAclAliasAsync(string store, string provider, string identity, string alias, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<Acl>(HttpMethod.Get, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/aliases/{E(alias)}" + Q(("skipCache", B(skipCache))), null, obrotro_TransactionId, cancellationToken);

        public Acl NewAclAliases(string store, string provider, string identity, string alias, string obrotro_TransactionId = null)
            => NewAclAliasesAsync(store, provider, identity, alias, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Adds one alias with a POST to that alias's own path and no body.
        /// </summary>
        public System.Threading.Tasks.Task<Acl> NewAclAliasesAsync(string store, string provider, string identity, string alias, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<Acl>(HttpMethod.Post, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/aliases/{E(alias)}", null, obrotro_TransactionId, cancellationToken);

        public void DeleteAclAlias(string store, string provider, string identity, string alias, string obrotro_TransactionId = null)
            => DeleteAclAliasAsync(store, provider, identity, alias, obrotro_TransactionId).GetAwaiter().GetResult();

        public System.Threading.Tasks.Task DeleteAclAliasAsync(string store, string provider, string identity, string alias, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<object>(HttpMethod.Delete, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/aliases/{E(alias)}", null, obrotro_TransactionId, cancellationToken);

        public System.Collections.Generic.ICollection<Acl> GetAclAliases(string store, string provider, string identity, System.Nullable<int> limit = default, string sinceIdentity = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null)
            => GetAclAliasesAsync(store, provider, identity, limit, sinceIdentity, skipCache, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// Same paging filters as GetAclsFromStoreAsync except identities, applied to the
        /// identity's aliases collection.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.ICollection<Acl>> GetAclAliasesAsync(string store, string provider, string identity, System.Nullable<int> limit = default, string sinceIdentity = null, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<System.Collections.Generic.ICollection<Acl>>(HttpMethod.Get, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/aliases" + Q(("limit", limit?.ToString()), ("sinceIdentity", sinceIdentity), ("skipCache", B(skipCache))), null, obrotro_TransactionId, cancellationToken);

        public void DeleteAclAliases(string store, string provider, string identity, string obrotro_TransactionId = null)
            => DeleteAclAliasesAsync(store, provider, identity, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// DELETE on the aliases collection itself rather than on one alias path.
        /// </summary>
        public System.Threading.Tasks.Task DeleteAclAliasesAsync(string store, string provider, string identity, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<object>(HttpMethod.Delete, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/aliases", null, obrotro_TransactionId, cancellationToken);

        public System.Collections.Generic.ICollection<AclPolicyAssociation> GetAclPolicyAssociations(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null)
            => GetAclPolicyAssociationsAsync(store, provider, identity, skipCache, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// GET of the identity's policy associations; skipCache is the only optional query
        /// parameter.
        /// </summary>
        public System.Threading.Tasks.Task<System.Collections.Generic.ICollection<AclPolicyAssociation>> GetAclPolicyAssociationsAsync(string store, string provider, string identity, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<System.Collections.Generic.ICollection<AclPolicyAssociation>>(HttpMethod.Get, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/policies" + Q(("skipCache", B(skipCache))), null, obrotro_TransactionId, cancellationToken);

        public AclPolicyAssociation AttachPolicyToAcl(string store, string provider, string identity, AclPolicyAssociationBase policyAssociation, string obrotro_TransactionId = null)
            => AttachPolicyToAclAsync(store, provider, identity, policyAssociation, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// POST of the association to the policies collection; the created association is read
        /// back.
        /// </summary>
        public System.Threading.Tasks.Task<AclPolicyAssociation> AttachPolicyToAclAsync(string store, string provider, string identity, AclPolicyAssociationBase policyAssociation, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<AclPolicyAssociation>(HttpMethod.Post, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/policies", policyAssociation, obrotro_TransactionId, cancellationToken);

        public AclPolicyAssociation GetAclPolicyAssociation(string store, string provider, string identity, string associationId, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null)
            => GetAclPolicyAssociationAsync(store, provider, identity, associationId, skipCache, obrotro_TransactionId).GetAwaiter().GetResult();

        public System.Threading.Tasks.Task<AclPolicyAssociation> GetAclPolicyAssociationAsync(string store, string provider, string identity, string associationId, System.Nullable<bool> skipCache = default, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<AclPolicyAssociation>(HttpMethod.Get, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/policies/{E(associationId)}" + Q(("skipCache", B(skipCache))), null, obrotro_TransactionId, cancellationToken);

        public void DetachPolicyFromAcl(string store, string provider, string identity, string associationId, string obrotro_TransactionId = null)
            => DetachPolicyFromAclAsync(store, provider, identity, associationId, obrotro_TransactionId).GetAwaiter().GetResult();

        /// <summary>
        /// DELETE of one association, addressed by its escaped associationId.
        /// </summary>
        public System.Threading.Tasks.Task DetachPolicyFromAclAsync(string store, string provider, string identity, string associationId, string obrotro_TransactionId = null, System.Threading.CancellationToken cancellationToken = default)
            => Send<object>(HttpMethod.Delete, $"api/acl/{E(store)}/{E(provider)}/{E(identity)}/policies/{E(associationId)}", null, obrotro_TransactionId, cancellationToken);

        /// <summary>
        /// Supplies AclStoreClientException, carrying status code and reply text, as this client's
        /// error type for the base class.
        /// </summary>
        protected override Exception CreateException(string message, int statusCode, string response)
            => new AclStoreClientException(message, statusCode, response);

        /// <summary>
        /// A new header dictionary is built for each call, holding only Obrotro-TransactionId with
        /// the value passed as given, null included.
        /// </summary>
        private Task<T> Send<T>(HttpMethod method, string path, object body, string transactionId, CancellationToken cancellationToken)
            => SendJsonAsync<T>(method, path, body, new Dictionary<string, string> { ["Obrotro-TransactionId"] = transactionId }, cancellationToken);

        /// <summary>
        /// Escapes one path segment so characters like '/', '?' and '#' cannot change the route.
        /// Null throws ArgumentNullException naming value rather than the caller's parameter; an
        /// empty string is accepted and leaves an empty segment, as in api/acl//aad.
        /// </summary>
        private static string E(string value) => Uri.EscapeDataString(value ?? throw new ArgumentNullException(nameof(value)));

        /// <summary>
        /// bool.ToString gives True or False, lowercased here to true or false; null stays null so
        /// Q drops the parameter.
        /// </summary>
        private static string B(bool? value) => value?.ToString().ToLowerInvariant();

        /// <summary>
        /// Builds the query string in argument order, escaping values but not names. For example,
        /// (limit, "10"), (sinceIdentity, null), (skipCache, "true") give
        /// ?limit=10&amp;skipCache=true.
        /// </summary>
        private static string Q(params (string Name, string Value)[] parameters)
        {
            var parts = new List<string>();
            foreach (var (name, value) in parameters)
            {
                // Only null is skipped; an empty string is kept and appears as name= with no
                // value.
                if (value != null)
                {
                    parts.Add(name + "=" + Uri.EscapeDataString(value));
                }
            }
            // With every value null the result is empty, so no lone ? is appended to the path.
            return parts.Count == 0 ? string.Empty : "?" + string.Join("&", parts);
        }
    }
}
