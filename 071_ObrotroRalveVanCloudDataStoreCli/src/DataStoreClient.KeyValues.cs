using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Get value from key asynchronously
        /// treats value as json, deserialize if returns value
        /// </summary>
        /// <typeparam name="T">type to deserialize</typeparam>
        /// <param name="controlplane">controlplane of the service to get from</param>
        /// <param name="key">key to get</param>
        /// <returns>deserialized value</returns>
        public async Task<T> GetKeyValueAsync<T>(string controlplane, string key)
        {
            var kv = await HkmvClient
                .GetAsync($"controlplanes/{controlplane}/{key}")
                .ConfigureAwait(false);
            // A missing entry and an entry with no Values give the same result, so a caller cannot
            // tell them apart. For reference types that result is null, and for value types it is
            // T's default, such as 0 or false.
            if (kv != null &&
                kv.Values != null)
            {
                // Values is converted twice, once into HierarchicalKeyMultiValue and then into T,
                // so T has to be shaped like the stored Values JSON and not like the whole entry.
                return (T)kv.ToObject<HierarchicalKeyMultiValue>().Values.ToObject<T>();
            }

            // When nothing is found this returns default(T) and throws nothing, so callers that
            // need to know the key exists have to check for null or default themselves.
            return default;
        }

        /// <summary>
        /// Get key value pair
        /// </summary>
        /// <param name="controlplane">the name of controlplane to get from</param>
        /// <param name="key">key</param>
        /// <param name="depth">depth control, currently support 0,1</param>
        /// <param name="limit">limit the number take the key</param>
        /// <param name="transactionId">transaction</param>
        /// <returns>value of key</returns>
        public hkmv GetKeyValue(
            string controlplane,
            string key,
            int depth,
            int limit = 100,
            string transactionId = null)
        {
            // This blocks the calling thread until the async read finishes. ConfigureAwait(false)
            // here only sets up the awaiter used by GetResult; the async method's own awaits
            // already call ConfigureAwait(false).
            return GetKeyValueAsync(
                controlplane,
                key,
                depth,
                limit,
                transactionId)
                .ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get key value pair
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="depth">depth control, currently support 0,1</param>
        /// <param name="limit">limit the number take the key</param>
        /// <param name="transactionId">transaction</param>
        /// <returns>value of key</returns>
        public hkmv GetKeyValue(
            string key,
            int depth,
            int limit = 100,
            string transactionId = null)
        {
            // This overload uses the client's own ControlPlaneId, so the read goes under
            // controlplanes/{HkmvClient.ControlPlaneId}/{key}.
            return GetKeyValueAsync(
                HkmvClient.ControlPlaneId,
                key,
                depth,
                limit,
                transactionId)
                .ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get key value pair
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="depth">depth control, currently support 0,1</param>
        /// <param name="limit">limit the number take the key</param>
        /// <param name="transactionId">transaction</param>
        /// <returns>value of key</returns>
        public Task<hkmv> GetKeyValueAsync(
            string key,
            int depth,
            int limit = 100,
            string transactionId = null)
        {
            // This forwards to the overload that takes a control plane, using the client's
            // ControlPlaneId, and returns the same task without awaiting it.
            return GetKeyValueAsync(
                HkmvClient.ControlPlaneId,
                key,
                depth,
                limit,
                transactionId);
        }

        /// <summary>
        /// Get key value pair
        /// </summary>
        /// <param name="controlplane">the name of controlplane to get from</param>
        /// <param name="key">key</param>
        /// <param name="depth">depth control, currently support 0,1</param>
        /// <param name="limit">limit the number take the key</param>
        /// <param name="transactionId">transaction</param>
        /// <returns>value of key</returns>
        public async Task<hkmv> GetKeyValueAsync(
            string controlplane,
            string key,
            int depth,
            int limit = 100,
            string transactionId = null)
        {
            // Depth, limit and transactionId are passed to the store unchanged. This method does
            // not check them against the 0 or 1 depth noted above.
            var kv = await HkmvClient
                .GetAsync(
                    $"controlplanes/{controlplane}/{key}",
                    limit: limit,
                    depth: depth,
                    transactionId: transactionId)
                .ConfigureAwait(false);
            // A null response gives null, not an empty dictionary. Any non-null response is
            // converted and cast to hkmv.
            return kv != null ? (hkmv)ConvertToDict(kv.ToObject<HierarchicalKeyMultiValue>()) : null;
        }



        /// <summary>
        /// Public method to get value from key wildcard search.
        /// </summary>
        /// <param name="key">key the prefix of path</param>
        /// <param name="depth">depth control, currently support 0,1</param>
        /// <param name="limit">limit the number take the key</param>
        /// <returns></returns>
        public List<HierarchicalKeyMultiValue> GetKeyValueWild(
            string key,
            int depth = 0,
            int limit = 100)
        {
            // This blocks until the prefix search finishes and returns its result, which may be
            // null, as it is.
            return GetKeyValueWildAsync(key, depth, limit).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Public method to get value from key wildcard search.
        /// </summary>
        /// <param name="key">key the prefix of path</param>
        /// <param name="depth">depth control, currently support 0,1</param>
        /// <param name="limit">limit the number take the key</param>
        /// <returns></returns>
        public async Task<List<HierarchicalKeyMultiValue>> GetKeyValueWildAsync(
            string key,
            int depth = 0,
            int limit = 100)
        {
            // The key is sent as given, with no "controlplanes/{controlplane}/" prefix. Unlike the
            // other reads, the caller has to supply the full path prefix here.
            var kv = await HkmvClient
                .GetAsync(key, limit: limit, depth: depth)
                .ConfigureAwait(false);
            // The key is also passed to ConvertToList, which receives both the converted entry and
            // that key. A null response gives null, not an empty list.
            return kv != null
                ? (List<HierarchicalKeyMultiValue>)ConvertToList(kv.ToObject<HierarchicalKeyMultiValue>(), key)
                : null;
        }

        /// <summary>
        /// Set value with key, using JSON.net to deserialize and serialize.
        /// The returned value will be transform back to tryGetHkmvProp.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="data">value</param>
        /// <param name="conditions">condition to check before save data</param>
        /// <param name="mergeArrayHandling">how to merge arrays</param>
        /// <returns></returns>
        public Dictionary<string, object> SetKeyValue(
            string key,
            object data,
            string conditions = null,
            MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge)
        {
            // Without a control plane the write goes to HkmvClient.ControlPlaneId. Conditions
            // default to null, and arrays default to MergeArrayHandling.Merge.
            return SetKeyValue(
                HkmvClient.ControlPlaneId,
                key,
                data,
                conditions,
                mergeArrayHandling);
        }

        /// <summary>
        /// Set value with key, using JSON.net to deserialize and serialize.
        /// The returned value will be transform back to tryGetHkmvProp.
        /// </summary>
        /// <param name="controlplane">controlplane</param>
        /// <param name="key">key</param>
        /// <param name="data">value</param>
        /// <param name="conditions">condition to check before save data</param>
        /// <param name="mergeArrayHandling">how to merge arrays</param>
        /// <returns></returns>
        public Dictionary<string, object> SetKeyValue(
            string controlplane,
            string key,
            object data,
            string conditions = null,
            MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge)
        {
            // The non-generic write is the generic one with T fixed to Dictionary<string, object>,
            // so the stored result comes back as a dictionary.
            return SetKeyValue<Dictionary<string, object>>(
                controlplane,
                key,
                data,
                conditions,
                mergeArrayHandling);
        }

        /// <summary>
        /// Set value with key, using JSON.net to deserialize and serialize.
        /// The returned value will be transform back to tryGetHkmvProp.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="data">value</param>
        /// <param name="conditions">condition to check before save data</param>
        /// <param name="mergeArrayHandling">how to merge arrays</param>
        /// <returns></returns>
        /// <typeparamref name="T"/>
        public T SetKeyValue<T>(
            string key,
            object data,
            string conditions = null,
            MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge)
        {
            // This supplies the client's ControlPlaneId and then follows the same path as the
            // overload that takes a control plane.
            return SetKeyValue<T>(
                HkmvClient.ControlPlaneId,
                key,
                data,
                conditions,
                mergeArrayHandling);
        }

        /// <summary>
        /// Set value with key, using JSON.net to deserialize and serialize.
        /// The returned value will be transform back to tryGetHkmvProp.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="data">value</param>
        /// <param name="conditions">condition to check before save data</param>
        /// <param name="mergeArrayHandling">how to merge arrays</param>
        /// <returns></returns>
        /// <typeparamref name="T"/>
        public T SetKeyValue<T>(
            string controlplane,
            string key,
            object data,
            string conditions = null,
            MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge)
        {
            // Every synchronous write ends up here and blocks on SetKeyValueAsync<T>. The
            // conditions and merge mode are passed through unchanged.
            return SetKeyValueAsync<T>(
                    controlplane,
                    key,
                    data,
                    conditions,
                    mergeArrayHandling)
                .ConfigureAwait(false)
                .GetAwaiter()
                .GetResult();
        }

        /// <summary>
        /// Set value with key, using JSON.net to deserialize and serialize.
        /// The returned value will be transform back to tryGetHkmvProp.
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="data">value</param>
        /// <param name="conditions">condition to check before save data</param>
        /// <param name="mergeArrayHandling">how to merge arrays</param>
        /// <returns></returns>
        /// <typeparamref name="T"/>
        public Task<T> SetKeyValueAsync<T>(
            string key,
            object data,
            string conditions = null,
            MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge)
        {
            // This returns the task from the overload that takes a control plane without awaiting
            // it, so any exception from that overload reaches the caller through the returned
            // task.
            return SetKeyValueAsync<T>(
                    HkmvClient.ControlPlaneId,
                    key,
                    data,
                    conditions,
                    mergeArrayHandling);
        }
    }
}
