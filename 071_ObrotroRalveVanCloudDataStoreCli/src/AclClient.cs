/*
 * Wraps the data store's access-control endpoints: each async method builds a resource key from
 * the ACL prefix and passes it, with any parameters, to DataStoreClient.DoHttpCallAsync from the
 * base class. Each synchronous method blocks on its async twin. AccessControlList carries the
 * payload for creating an entry.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obrotro.Xaxd.Authentication.Profiles;
using RestSharp;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{

    public sealed class AclClient : DataStoreClientBase
    {

        /// <summary>
        /// Keeps both slashes, so appending a store gives a full path, e.g. "/api/acl/" + "orders"
        /// + "/" + "alice" is "/api/acl/orders/alice".
        /// </summary>
        private const string KeyPrefix = "/api/acl/";

        public AclClient(ILogInstance logger = null) : base(logger) { }

        public AclClient(string serviceUri, string controlPlaneId, ILogInstance logger = null) : base(serviceUri, controlPlaneId, logger) { }

        public AclClient(string serviceUri, string controlPlaneId, string profileName, ILogInstance logger = null) : base(serviceUri, controlPlaneId, profileName, logger) { }

        public AclClient(string serviceUri, string controlPlaneId, ObviNexAuthenticationProfile credentials, ILogInstance logger = null)
            : base(serviceUri, controlPlaneId, credentials, logger) { }

        public AclClient(string serviceUri, ObviNexAuthenticationProfile credentials, ILogInstance logger = null) : base(serviceUri, credentials, logger) { }

        public T Get<T>(int limit, int skip)
        {
            // GetAwaiter().GetResult() blocks the calling thread until the call ends and rethrows
            // the original exception rather than an AggregateException; the other synchronous
            // wrappers block the same way.
            return GetAsync<T>(limit, skip).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Task<T> GetAsync<T>(int limit, int skip)
        {
            // Trimming gives "api/acl", with no leading or trailing slash, unlike the keys built
            // by the other methods.
            var key = KeyPrefix.Trim('/');
            // Paging values go as named parameters, e.g. limit 50 and skip 100 ask for the third
            // page of 50.
            var parameters = new Dictionary<string, object>()
            {
                ["Limit"] = limit,
                ["Skip"] = skip
            };
            return DataStoreClient.DoHttpCallAsync<T>(Method.GET, key, null, null, parameters, null, DataFormat.Json, null);
        }

        public T Get<T>(string store, string identity)
        {
            return GetAsync<T>(store, identity).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Task<T> GetAsync<T>(string store, string identity)
        {
            var key = KeyPrefix + store + "/" + identity;
            return DataStoreClient.DoHttpCallAsync<T>(Method.GET, key, null, null, null, null, DataFormat.Json, null);
        }

        public T Post<T>(string store, AccessControlList acl)
        {
            return PostAsync<T>(store, acl).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Task<T> PostAsync<T>(string store, AccessControlList acl)
        {
            // The key stops at the store; the identity travels inside the AccessControlList.
            var key = KeyPrefix + store;
            return DataStoreClient.DoHttpCallAsync<T>(Method.POST, key, null, null, null, acl, DataFormat.Json, null);
        }

        public T Patch<T>(string store, string identity, string category, AclPermission permission, AclStorePatchOperation operation, string[] rules)
        {
            return PatchAsync<T>(store, identity, category, permission, operation, rules).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Task<T> PatchAsync<T>(string store, string identity, string category, AclPermission permission, AclStorePatchOperation operation, string[] rules)
        {
            var key = KeyPrefix + store + "/" + identity;
            // PATCH passes its change only as named parameters, with no ACL object; the enum
            // values and the rules array are handed over as given.
            var parameters = new Dictionary<string, object>()
            {
                ["Category"] = category,
                ["Permission"] = permission,
                ["Operation"] = operation,
                ["Rules"] = rules
            };
            return DataStoreClient.DoHttpCallAsync<T>(Method.PATCH, key, null, null, parameters, null, DataFormat.Json, null);
        }

        public T Delete<T>(string store, string identity)
        {
            return DeleteAsync<T>(store, identity).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Task<T> DeleteAsync<T>(string store, string identity)
        {
            var key = KeyPrefix + store + "/" + identity;
            return DataStoreClient.DoHttpCallAsync<T>(Method.DELETE, key, null, null, null, null, DataFormat.Json, null);
        }

    }

    /// <summary>
    /// Identity and Type name the subject, while Permissions stays a raw JToken so any JSON shape
    /// passes through unchanged.
    /// </summary>
    public class AccessControlList
    {

        public string Identity { get; set; }

        public DataStoreAclType Type { get; set; }

        public JToken Permissions { get; set; }

        public AccessControlList() { }

    }

}
