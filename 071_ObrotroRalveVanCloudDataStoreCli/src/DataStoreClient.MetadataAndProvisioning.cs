/*
 * Gathers control-plane configuration and per-customer provisioning data from a key-value store
 * through HkmvClient. Both lookups first resolve a control-plane id, then read keys under
 * "controlplanes/{id}". Metadata comes from one bulk read of eight subtrees, and each result's
 * values are keyed by the path it reports. Provisioning data is one key read for a customer, with
 * a blocking wrapper over the async call.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;
using Newtonsoft.Json;
using Obrotro.RalveVan.Cloud.DataStore.Models;


namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        public async System.Threading.Tasks.Task<Dictionary<string, Dictionary<string, object>>> GetControlPlaneMetadataAsync()
        {
            Dictionary<string, Dictionary<string, object>> cpmetadata = new Dictionary<string, Dictionary<string, object>>();
            // Null asks for the control-plane id without a customer, unlike the provisioning
            // lookup, which passes the customer id.
            var cpId = await GetControlPlaneIdAsync(null).ConfigureAwait(false);
            var cp_list = new List<BulkQueryParams>
            {
                new BulkQueryParams {Key = $"controlplanes/{cpId}/ad",Depth = 2},
                new BulkQueryParams {Key = $"controlplanes/{cpId}/netscaler",Depth = 2},
                new BulkQueryParams {Key = $"controlplanes/{cpId}/bastion",Depth = 2},
                new BulkQueryParams {Key = $"controlplanes/{cpId}/amazon",Depth = 1},
                new BulkQueryParams {Key = $"controlplanes/{cpId}/vpc",Depth = 2},
                new BulkQueryParams {Key = $"controlplanes/{cpId}/services/ptah",Depth = 1},
                new BulkQueryParams {Key = $"controlplanes/{cpId}/services/resourceprovider",Depth=1},
                new BulkQueryParams {Key = $"controlplanes/{cpId}/services/configservice",Depth=1}
            };
            // One bulk call fetches all eight keys instead of eight separate round trips.
            var res = await this.HkmvClient.BulkGetAsync(cp_list).ConfigureAwait(false);
            // A null response yields an empty dictionary rather than null.
            if (res != null)
            {
                foreach (var kv in res)
                {
                    // Results without values are skipped, so the map can hold fewer than eight
                    // entries.
                    if (kv.Result != null && kv.Result.Values != null)
                    {
                        var values = kv.Result.Values.ToObject<Dictionary<string, object>>();
                        // Add throws if two results report the same Self path.
                        cpmetadata.Add(kv.Result.Self, values);
                    }
                }
            }
            return cpmetadata;
        }

        public Dictionary<string, string> GetProvisioningDataForCustomer(string customerId)
        {
            // Blocks the calling thread until the async lookup finishes.
            return GetProvisioningDataForCustomerAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        public async System.Threading.Tasks.Task<Dictionary<string, string>> GetProvisioningDataForCustomerAsync(string customerId)
        {
            var kv = await HkmvClient.GetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/provisioning").ConfigureAwait(false);
            // Returns null, not an empty dictionary, when the key or its values are missing.
            return kv?.Values?.ToObject<Dictionary<string, string>>();
        }

    }
}
