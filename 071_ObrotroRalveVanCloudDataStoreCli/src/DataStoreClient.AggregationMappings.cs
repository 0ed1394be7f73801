/*
 * Reads and updates a customer's licensing and aggregation entries, plus one service configuration
 * entry, in a hierarchical key-multivalue store reached through HkmvClient. Each customer method
 * first resolves the customer's control plane id and builds a path of the form
 * controlplanes/{id}/customers/{customer}/{section}. Removing a spoke mapping reads the current
 * list through the getter, then either deletes the whole aggregation node or patches it with the
 * shortened list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        public async Task<string> GetEntitlementType(string customerId)
        {
            var controlPlaneId = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
            var uri = $"controlplanes/{controlPlaneId}/customers/{customerId}/licensing";

            // A null response leaves licensingValues null through the null-conditional chain, so
            // the method returns null instead of throwing.
            var keyValuePairs = await HkmvClient.GetAsync(uri).ConfigureAwait(false);

            var licensingValues = keyValuePairs?.Values.ToObject<Dictionary<string, string>>();

            // The key lookup uses the dictionary's default case-sensitive comparer, so only the
            // exact key "EntitlementType" is found.
            return licensingValues == null || !licensingValues.ContainsKey("EntitlementType") ? null : (string)licensingValues["EntitlementType"];
        }

        public async Task<IEnumerable<string>> GetAggregationMappingForCustomerAsync(string hubCustomerId)
        {
            var controlPlaneId = await GetControlPlaneIdAsync(hubCustomerId).ConfigureAwait(false);
            var uri = $"controlplanes/{controlPlaneId}/customers/{hubCustomerId}/aggregation";

            var keyValuePairs = await HkmvClient.GetAsync(uri).ConfigureAwait(false);

            var aggregationMappingForCustomer = keyValuePairs?.Values.ToObject<Dictionary<string, List<string>>>();

            if (aggregationMappingForCustomer == null || !aggregationMappingForCustomer.ContainsKey("mapping"))
            {
                // A missing node or a node without a "mapping" key yields an empty sequence rather
                // than null, so callers can enumerate the result directly.
                return Enumerable.Empty<string>();
            }

            IEnumerable<string> aggrMapToCustomers = aggregationMappingForCustomer["mapping"] as List<string>;
            // Duplicates differing only in case collapse to the first occurrence; for example
            // ["A","a","B"] becomes ["A","B"].
            return (aggrMapToCustomers ?? Enumerable.Empty<string>()).Distinct(StringComparer.OrdinalIgnoreCase);
        }

        public async Task<bool> DeleteAggregationMappingForCustomerAsync(string hubCustomerId, string spokeCustomerId)
        {
            var currentMappingForCustomer = (await GetAggregationMappingForCustomerAsync(hubCustomerId)
                .ConfigureAwait(false)).ToList();
            // Since the getter already removed case-insensitive duplicates, at most one entry can
            // match here.
            if (!currentMappingForCustomer.Contains(spokeCustomerId, StringComparer.OrdinalIgnoreCase))
            {
                // The desired key doesn't exist. No op.
                return false;
            }

            currentMappingForCustomer.RemoveAll(c => string.Equals(c, spokeCustomerId, StringComparison.OrdinalIgnoreCase));

            // Removing the last spoke deletes the aggregation node itself instead of storing an
            // empty list, and still reports true.
            if (!currentMappingForCustomer.Any())
            {
                // Mapping is empty. So delete the whole Hierarchical Key Multivalue for aggregation.
                var controlPlaneId = await GetControlPlaneIdAsync(hubCustomerId).ConfigureAwait(false);
                await HkmvClient.DeleteAsync($"controlplanes/{controlPlaneId}/customers/{hubCustomerId}/aggregation/")
                    .ConfigureAwait(false);
                return true;
            }

            // We still have a non-empty list after removing one aggregate mapping. So update the mapping.
            var kvsToPatch = new Dictionary<string, List<string>> { { "mapping", currentMappingForCustomer } };

            // With null Conditions the patch is sent without preconditions on the stored value.
            var patchdata = new PatchValueAndConditionsParams
            {
                Values = JToken.FromObject(kvsToPatch),
                Conditions = null
            };

            var controlPlaneId2 = await GetControlPlaneIdAsync(hubCustomerId).ConfigureAwait(false);
            // Replace makes the shortened list take the place of the stored array instead of being
            // combined with it, which could otherwise keep the removed entry.
            await HkmvClient.PatchAsync($"controlplanes/{controlPlaneId2}/customers/{hubCustomerId}/aggregation/", patchdata, MergeArrayHandling.Replace).ConfigureAwait(false);

            return true;
        }

        /// <summary>
        /// Set (PUT; complete overwrite) a literal configuration string content into a system hkmv blob.
        /// Reserved API for the DBmonitoringService use only.
        /// </summary>
        /// <param name="config">configuration content</param>
        /// <returns>Task to return configuration string</returns>
        public async Task<string> SetDatabaseMonitorServiceConfigAsync(string config)
        {
            // Unlike the customer methods, this path is fixed and needs no control plane lookup.
            string uri = $"services/dbmonitoringservice";

            var items = new Dictionary<string, string> { { "config", config } };

            await HkmvClient.SetAsync(uri, items, false, HierarchicalKeyMultiValueKeyOutputFormat.FullKeyName).ConfigureAwait(false);

            // The caller gets back its own input string, not content read from the store.
            return config;
        }
    }
}
