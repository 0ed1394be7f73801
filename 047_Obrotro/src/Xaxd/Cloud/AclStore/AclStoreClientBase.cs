/*
 * Keeps a PerpetualStoreCache of Acl objects keyed as "store/provider/identity" and serves lookups
 * from it. Each constructor picks a logger and then builds the cache, passing it a populate
 * callback for single-key misses and a refresh callback for batch updates. The cache settings'
 * Client is set to this instance. Both callbacks read it back and only call the backend when it is
 * a Client. A refresh sends the cached ETags in one GetAcls RPC and maps each per-identity HTTP
 * status to a cache state. The state shared by all methods is _cache and _logger.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;
using Obrotro.Xaxd.Utils.Objectpool;
using Obrotro.Xaxd.Rest.Client.Interfaces;
using Obrotro.Xaxd.Rest.Client.Core;

using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Cloud.AclStore
{
    public abstract class AclStoreClientBase : ClientBase
    {
        #region Constructors
        /// <summary>
        /// A logger on the configuration takes priority over the logger argument. _logger is
        /// assigned before InitializeClient runs, so the cache is built with the chosen logger.
        /// </summary>
        protected AclStoreClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory, ILogger logger) : base(configuration, httpClientFactory)
        {
            _logger = configuration?.Logger ?? logger;
            InitializeClient(configuration);
        }

        /// <summary>
        /// Passes the configuration's own logger as the fallback, so with this overload the logger
        /// always comes from the configuration.
        /// </summary>
        protected AclStoreClientBase(ClientConfiguration configuration, IHttpClientFactory httpClientFactory) : this(configuration, httpClientFactory, configuration?.Logger) { }

        /// <summary>
        /// Same logger rule as the factory overload, but uses the base constructor that takes no
        /// IHttpClientFactory.
        /// </summary>
        protected AclStoreClientBase(ClientConfiguration configuration, ILogger logger) : base(configuration)
        {
            _logger = configuration?.Logger ?? logger;
            InitializeClient(configuration);
        }

        protected AclStoreClientBase(ClientConfiguration configuration) : this(configuration, configuration?.Logger) { }
        #endregion Constructors

        #region Properties

        private readonly ILogger _logger;
        /// <summary>
        /// Assigned once by InitializeClient from every constructor. The null-conditional reads
        /// below give null rather than throwing if it is absent.
        /// </summary>
        private PerpetualStoreCache<Acl, AclStoreClientException> _cache;

        /// <summary>
        /// Exposes the cache's marker objects so callers can tell a "does not exist" or "not
        /// accessible" result apart from a real Acl.
        /// </summary>
        public Acl NonExistentAcl => _cache?.NonExistentObj;

        public Acl NonAccessibleAcl => _cache?.NonAccessibleObj;

        /// <summary>
        /// Rejects null or empty arguments with ArgumentNullException. It then builds the cache key
        /// and hands the lookup to the cache, which falls back to PopulateFuncAsync on a miss.
        /// Returns a null task, not a task of null, when _cache is null.
        /// </summary>
        public Task<Acl> GetCachedAclAsync(string store, string provider, string identity, string correlationId = null)
        {
            if (string.IsNullOrEmpty(store))
                throw new ArgumentNullException(nameof(store));

            if (string.IsNullOrEmpty(provider))
                throw new ArgumentNullException(nameof(provider));

            if (string.IsNullOrEmpty(identity))
                throw new ArgumentNullException(nameof(identity));

            // The pooled builder is returned in finally. ToString has already produced an
            // independent string, so returning the builder does not affect the key.
            var stringBuilder = StringBuilderPool.Allocate();

            try
            {
                // Only the store is trimmed of slashes. For example, "/main/", "aad", "u1" gives
                // "main/aad/u1". The identity may itself contain '/', which PopulateFuncAsync
                // rejoins.
                stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}/{1}/{2}", store.Trim('/'), provider, identity);
                return _cache?.GetAsync(stringBuilder.ToString(), correlationId);
            }
            finally
            {
                StringBuilderPool.Free(stringBuilder);
            }
        }

        #endregion Properties

        #region Methods

        /// <summary>
        /// Uses the cache settings from an AclStoreClientConfiguration when present, otherwise a
        /// default instance. It then creates the "acl_client" cache with the populate and refresh
        /// callbacks and two disabled marker Acls, whose Identity and Provider are "**Forbidden**"
        /// and "**NonExistent**".
        /// </summary>
        private void InitializeClient(ClientConfiguration configuration)
        {
            var perpetualStoreCacheSettings = (configuration as AclStoreClientConfiguration)?.PerpetualStoreCacheSettings ?? new PerpetualStoreCacheSettings<Acl, AclStoreClientException>();
            // This writes into the settings object owned by the configuration. The callbacks
            // depend on it, because they fetch the client through _cache.Settings.Client.
            perpetualStoreCacheSettings.Client = this;

            _cache = new PerpetualStoreCache<Acl, AclStoreClientException>("acl_client",
                                                                           null,
                                                                           PopulateFuncAsync,
                                                                           RefreshFuncAsync,
                                                                           perpetualStoreCacheSettings,
                                                                           new Acl()
                                                                           {
                                                                               Disabled = true,
                                                                               Identity = "**Forbidden**",
                                                                               Provider = "**Forbidden**",
                                                                               LastModified = DateTime.UtcNow.Date,
                                                                               Created = DateTime.UtcNow,
                                                                               Version = 1
                                                                           },
                                                                           new Acl()
                                                                           {
                                                                               Disabled = true,
                                                                               Identity = "**NonExistent**",
                                                                               Provider = "**NonExistent**",
                                                                               LastModified = DateTime.UtcNow.Date,
                                                                               Created = DateTime.UtcNow,
                                                                               Version = 1
                                                                           },
                                                                           _logger ?? configuration.Logger);
        }

        /// <summary>
        /// Ignores the cache argument and uses _cache. The whole batch refresh runs inside
        /// ExecuteAsync of the settings' Policy.
        /// </summary>
        private Task<IDictionary<string, Tuple<Acl, StoreCacheObjectState>>> RefreshFuncAsync(PerpetualStoreCache<Acl, AclStoreClientException> perpetualStoreCache, IEnumerable<string> identities)
        {
            return _cache.Settings.Policy.ExecuteAsync(() => RefreshInternalAsync(identities));
        }

        /// <summary>
        /// Returns an empty dictionary when the settings' client is not a Client or the RPC gives
        /// no GetAcls response.
        /// </summary>
        private async Task<IDictionary<string, Tuple<Acl, StoreCacheObjectState>>> RefreshInternalAsync(IEnumerable<string> identities)
        {
            _logger?.LogInformation($"RefreshInternalAsync: Refreshing the acls for '{string.Join(",", identities)}'");

            var refreshedAcls = new Dictionary<string, Tuple<Acl, StoreCacheObjectState>>();
            var cacheClient = _cache.Settings.Client;

            if (cacheClient is Client client)
            {
                var getAclsRequest = new GetAclsRequest();

                // Identities with no cached entry are skipped, so only entries that already exist
                // are refreshed.
                foreach (var identity in identities)
                {
                    // Reads the current entry without triggering population, so a refresh never
                    // causes per-key fetches.
                    var acl = await _cache.GetWithoutPopulationAsync(identity).ConfigureAwait(false);

                    if (acl != null)
                    {
                        // Sending the cached ETag lets the server answer NotModified for an
                        // unchanged Acl.
                        getAclsRequest.ETags[identity] = acl.ETag;
                        getAclsRequest.Identities.Add(identity);
                        _logger?.LogDebug($"RefreshInternalAsync: Refreshing '{acl.Provider}/{acl.Identity}' at Version:{acl.Version}");
                    }
                }

                var rpcReq = new RpcRequest() { RpcMethod = RpcMethod.GetAcls, Request = getAclsRequest };
                var rpcRespOuter = await client.ExecuteRpcAsync(rpcReq).ConfigureAwait(false);
                // Identities missing from the response get no entry in the result.
                var getAclsResponse = rpcRespOuter.GetAclsResponse();

                if (getAclsResponse != null)
                {
                    foreach (var acl in getAclsResponse.Acls)
                    {
                        var parsedAcl = await ParseBatchAclResponseAsync(acl).ConfigureAwait(false);

                        // The result is keyed by the response key, which is expected to match the
                        // cache key that was sent.
                        refreshedAcls[acl.Key] = new Tuple<Acl, StoreCacheObjectState>(parsedAcl.Item1, parsedAcl.Item2);
                    }
                }
            }

            return refreshedAcls;
        }

        /// <summary>
        /// Maps one batch result to the value to cache and its state. Updated tells the cache to
        /// replace the entry, and NotChanged keeps it.
        /// </summary>
        private async Task<Tuple<Acl, StoreCacheObjectState>> ParseBatchAclResponseAsync(KeyValuePair<string, GetAclResponse> acl)
        {
            // The default state is NotChanged, and the version is -1 when an Acl is missing. These
            // defaults apply to any status the switch below does not list, which keep the
            // response's Acl with NotChanged.
            var state = StoreCacheObjectState.NotChanged;
            var newAcl = acl.Value.Acl;
            var existingVersion = -1L;
            var newVersion = newAcl?.Version ?? -1;

            // An OK result only becomes Updated when the identity is already cached and the
            // response carries an Acl. If nothing is cached, the state stays NotChanged even
            // though the new Acl is returned.
            if (acl.Value.HttpStatusCode == HttpStatusCode.OK)
            {
                var existingAcl = await _cache.GetWithoutPopulationAsync(acl.Key).ConfigureAwait(false);
                existingVersion = existingAcl?.Version ?? -1L;

                // With equal Acl versions, a change shows up only through the policies. Every
                // policy in the cached entry is looked up by name, ignoring case, in the new Acl.
                // For example, cached "Read" v1 against new "read" v2 gives Updated, and a cached
                // policy absent from the new Acl also gives Updated.
                if (existingAcl != null && newAcl != null && newAcl.Version == existingAcl.Version)
                {
                    //Check policy versions, only updating the ACL if a policy versions changed
                    var isPolicyTimestampOutdated = false;
                    foreach(var oldPolicy in existingAcl.Policies)
                    {
                        var newPolicy = newAcl.Policies.FirstOrDefault(o => o.Name.Equals(oldPolicy.Name, StringComparison.OrdinalIgnoreCase));

                        if(newPolicy == null || (newPolicy != null && oldPolicy.Version != newPolicy.Version))
                        { 
                            isPolicyTimestampOutdated = true;
                            break;
                        }
                    }

                    state = isPolicyTimestampOutdated ? StoreCacheObjectState.Updated : StoreCacheObjectState.NotChanged;
                }

                //Check ACL version
                if(existingAcl != null && newAcl != null && newAcl.Version > existingAcl.Version)
                {
                    state = StoreCacheObjectState.Updated;
                }
            }
            else
            {
                switch (acl.Value.HttpStatusCode)
                {
                    case HttpStatusCode.NotModified:                    
                    // Not modified and server errors both keep the cached entry as it is.
                    case HttpStatusCode.InternalServerError:
                        {
                            state = StoreCacheObjectState.NotChanged;
                        }
                        break;

                    // Access denied replaces the entry with the "not accessible" marker.
                    case HttpStatusCode.Forbidden:
                        {
                            state = StoreCacheObjectState.Updated;
                            newAcl = _cache.NonAccessibleObj;
                        }
                        break;

                    case HttpStatusCode.NotFound:
                        {
                            var existingAcl = await _cache.GetWithoutPopulationAsync(acl.Key).ConfigureAwait(false);
                            existingVersion = existingAcl.Version;

                            // If the entry is already the non-existent marker, the state stays
                            // NotChanged with no new value. Otherwise the entry is swapped for the
                            // marker.
                            if (existingAcl.Identity.Equals(_cache.NonExistentObj.Identity, StringComparison.OrdinalIgnoreCase))
                            {
                                newAcl = null;
                                state = StoreCacheObjectState.NotChanged;
                            }
                            else
                            {
                                newAcl = _cache.NonExistentObj;
                                state = StoreCacheObjectState.Updated;
                            }
                        }
                        break;
                }
            }

            if(state == StoreCacheObjectState.Updated || state == StoreCacheObjectState.NotChanged)
            {
                // The doubled braces in the interpolated string become single braces, leaving
                // {identity}-style placeholders that the logger fills from the trailing arguments.
                _logger?.LogInformation($"ParseBatchAclResponseAsync: Acl for identity '{{identity}}', state='{{state}}', existing_version='{{existing_version}}', new_version='{{new_version}}', status_code='{{status_code}}'", acl.Key, state, existingVersion, newVersion, acl.Value.HttpStatusCode);
            }
            else
            {
                _logger?.LogInformation($"ParseBatchAclResponseAsync: Acl for identity '{{identity}}', state='{{state}}', status_code='{{status_code}}'", acl.Key, state, acl.Value.HttpStatusCode);
            }

            return new Tuple<Acl, StoreCacheObjectState>(newAcl, state);
        }

        /// <summary>
        /// Splits the key built by GetCachedAclAsync. For example, "main/aad/a/b" gives store
        /// "main", provider "aad" and identity "a/b". A key with fewer than two slashes fails at
        /// parts[1] and ends in the general catch, so it returns null.
        /// </summary>
        private async Task<Acl> PopulateFuncAsync(PerpetualStoreCache<Acl, AclStoreClientException> perpetualStoreCache, string identity, string correlationId = null)
        {
            _logger?.LogInformation($"PopulateFunc: Fetching ACL for identity '{identity}'");

            try
            {
                var parts = identity.Split('/');
                var storeName = parts[0];
                var providerName = parts[1];
                var identityName = string.Join("/", parts, 2, parts.Length - 2);

                var cacheClient = _cache.Settings.Client;

                // If the settings' client is not a Client, nothing is fetched and the method
                // returns null.
                if (cacheClient is Client client)
                {
                    return await client.GetAclAsync(storeName, providerName, identityName, false, correlationId).ConfigureAwait(false);
                }
            }
            catch (AclStoreClientException e)
            {
                switch (e.StatusCode)
                {
                    // A 403 caches the "not accessible" marker, while a 404 returns null. Any
                    // other status code is logged and also returns null.
                    case 403:
                        return _cache.NonAccessibleObj;

                    case 404:
                        return null;

                    default:
                        {
                            _logger?.LogError($"PopulateFunc: Failed to fetch acl for identity '{identity}', Status code '{e.StatusCode}', encountered exception {e.GetType()}, {e}");
                        }
                        break;
                }
            }
            catch (Exception e)
            {
                _logger?.LogError($"PopulateFunc: Failed to fetch acl for identity '{identity}', encountered exception {e.GetType()}, {e}");
            }

            return null;
        }

        /// <summary>
        /// Walks every Acl store against every identity provider and fills the cache page by page.
        /// Any failure while listing stores or providers is logged and stops the whole walk.
        /// </summary>
        private async Task InitialPopulateFuncAsync(PerpetualStoreCache<Acl, AclStoreClientException> perpetualStoreCache)
        {
            try
            {
                var cacheClient = _cache.Settings.Client;

                if (cacheClient is Client client)
                {
                    var stores = await client.GetAclStoresAllAsync(null).ConfigureAwait(false);
                    var identityProviders = await client.GetIdentityProvidersAsync(null).ConfigureAwait(false);

                    foreach (var store in stores)
                    {
                        // The store's root path is trimmed of slashes so keys match the format
                        // GetCachedAclAsync builds.
                        var storeName = store.RootPath.Trim('/');

                        foreach (var identityProvider in identityProviders)
                        {
                            await PopulateAclsForProviderAsync(client, storeName, identityProvider).ConfigureAwait(false);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                _logger?.LogError($"InitialPopulateFuncAsync: Encountered exception {e.GetType()}, {e}");
                return;
            }
        }

        /// <summary>
        /// Pages through one store and provider 100 Acls at a time, starting from sinceIdentity.
        /// Each page is added to the cache under "store/provider/identity".
        /// </summary>
        private async Task PopulateAclsForProviderAsync(Client client, string storeName, string identityProvider)
        {
            string sinceIdentity = null;

            while (true)
            {
                // Eventhough the REST API doesn't return an ETag, for large stores this query may take
                // a long time, so it is important to allow the REST API to cache the output.
                const bool noCache = false;

                try
                {
                    // The first call passes a null sinceIdentity. Each later call passes the last
                    // identity added.
                    var acls = await client.GetAclsFromStoreAsync(storeName, identityProvider, 100, sinceIdentity, null, noCache).ConfigureAwait(false);

                    // Paging stops on an empty page, or on a page that holds only the identity
                    // already used as the start. For example, if the last page ended at "u100" and
                    // the next call returns just ["u100"], the loop ends.
                    if (!acls.Any() || (acls.Count == 1 && acls.First().Identity.Equals(sinceIdentity, StringComparison.OrdinalIgnoreCase)))
                    {
                        break;
                    }

                    foreach (var acl in acls)
                    {
                        var stringBuilder = StringBuilderPool.Allocate();

                        try
                        {
                            stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0}/{1}/{2}", storeName, acl.Provider, acl.Identity);
                            await _cache.AddAsync(stringBuilder.ToString(), acl).ConfigureAwait(false);
                            // Advancing after each add means a failure part-way through a page
                            // still leaves sinceIdentity at the last Acl that was cached.
                            sinceIdentity = acl.Identity;
                        }
                        finally
                        {
                            StringBuilderPool.Free(stringBuilder);
                        }
                    }
                }
                catch (AclStoreClientException e)
                {
                    // A 404 ends paging for this pair without logging, while other status codes
                    // are logged before stopping.
                    if (e.StatusCode != 404)
                    {
                        _logger?.LogError($"PopulateAclsForProvider: Failed when populating acls from store '{storeName}' and provider '{identityProvider}', Status Code: {e.StatusCode}, encountered exception {e.GetType()}, {e}");
                    }
                    break;
                }
                catch (Exception e)
                {
                    _logger?.LogError($"PopulateAclsForProvider: Failed when populating acls from store '{storeName}' and provider '{identityProvider}', encountered exception {e.GetType()}, {e}");
                    // Any other error is logged and ends paging for this store and provider.
                    break;
                }
            }
        }
        #endregion Methods
    }
}
