/*
 * Keeps per-customer licensing entries in the DataStore, each keyed by a virtual site ID and
 * holding an "Edition" value, plus a "virtualsiteids/{id}" symbolic link that points back to the
 * customer's path. Every path is built from the control plane ID resolved for the customer, then
 * read, written, patched or deleted through HkmvClient. Creation writes the licensing entry before
 * the link, and deletion removes the entry before the link. Synchronous members block on the async
 * client calls. Feature lookups and license SKU listing use the client's own CustomerId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    ///  DataStore REST API client.
    /// </summary>
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Patches only the Edition value first and, when the patch returns null, falls back to a
        /// full set of the same data at the same path. In that fallback the control plane ID is
        /// resolved a second time.
        /// </summary>
        public async Task<string> SetVirtualSiteIdEditionAsync(string customerId, Guid virtualSiteId, string edition)
        {
            var data = new Dictionary<string, string>
            {
                { "Edition", edition }
            };
            var patchdata = new PatchValueAndConditionsParams
            {
                Values = JToken.FromObject(data), Conditions = null
            };

            var setResult = await HkmvClient.PatchAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/licensing/{virtualSiteId}", patchdata).ConfigureAwait(false);

            if (setResult == null)
            {
                setResult = await HkmvClient.SetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/licensing/{virtualSiteId}", data).ConfigureAwait(false);
            }

            // Returns null when both calls return null; otherwise indexing throws
            // KeyNotFoundException if the stored values have no Edition key.
            return setResult?.Values.ToObject<Dictionary<string, string>>()["Edition"];
        }

        /// <summary>
        /// A caller-supplied ID is used as given; otherwise a new GUID is generated, so the caller
        /// learns the ID only from the return value.
        /// </summary>
        public Guid CreateVirtualSiteId(string customerId, string edition, Guid? virtualSiteId = null)
        {
            if (!virtualSiteId.HasValue)
            {
                virtualSiteId = Guid.NewGuid();
            }

            var data = new Dictionary<string, string>
            {
                { "Edition", edition }
            };


            // The entry is written before the link, so if the link call throws, the licensing
            // entry stays without a virtualsiteids link.
            HkmvClient.SetAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing/{virtualSiteId}", data).ConfigureAwait(false).GetAwaiter().GetResult();

            // Create a symbolic link from the virtualSiteId to the customer
            HkmvClient.SetSymbolicLinkAsync($"virtualsiteids/{virtualSiteId}", "controlplanes/" + GetControlPlaneId(customerId) + "/customers/" + customerId).ConfigureAwait(false).GetAwaiter().GetResult();

            return virtualSiteId.Value;
        }

        public async Task<Guid> CreateVirtualSiteIdAsync(string customerId, string edition, Guid? virtualSiteId = null)
        {
            if (!virtualSiteId.HasValue)
            {
                virtualSiteId = Guid.NewGuid();
            }

            var data = new Dictionary<string, string>
            {
                { "Edition", edition }
            };
            // Same order as the synchronous version, but the control plane ID is resolved
            // separately for the entry and for the link.
            await HkmvClient.SetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/licensing/{virtualSiteId}", data).ConfigureAwait(false);

            // Create a symbolic link from the virtualSiteId to the customer
            await HkmvClient.SetSymbolicLinkAsync($"virtualsiteids/{virtualSiteId}", "controlplanes/" + await GetControlPlaneIdAsync(customerId).ConfigureAwait(false) + "/customers/" + customerId).ConfigureAwait(false);

            return virtualSiteId.Value;
        }

        public HierarchicalKeyMultiValue DeleteVirtualSiteId(string customerId, Guid virtualSiteId)
        {
            // The value returned by the delete call is converted and handed back, so callers
            // receive the removed entry's data.
            var data = HkmvClient.DeleteAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing/{virtualSiteId}").ConfigureAwait(false).GetAwaiter().GetResult().ToObject<HierarchicalKeyMultiValue>();
            // Delete the symbolic link for the real virtualSiteId
            HkmvClient.DeleteAsync($"virtualsiteids/{virtualSiteId}").ConfigureAwait(false).GetAwaiter().GetResult();
            return data;
        }

        /// <summary>
        ///  Gets the customer virtual site ID array.
        /// </summary>
        /// <param name="customerId"></param>
        public IDictionary<Guid, string> GetVirtualSiteIds(string customerId)
        {
            // Blocks on the async read and never skips the cache.
            return this.GetVirtualSiteIdsAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Get the customer's virtual site IDs list asynchronously.
        /// </summary>
        /// <param name="customerId">customer id</param>
        /// <param name="skipCache">
        /// Indicate whether to skip cache searching.
        /// Default is false.
        /// </param>
        /// <returns>
        ///  Dictionary of virtual site ID and corresponding edition.
        ///  Empty dictionary if no virtual site IDs configured.
        /// </returns>
        public async Task<IDictionary<Guid, string>> GetVirtualSiteIdsAsync(string customerId, bool skipCache = false)
        {
            var licensing = await HkmvClient.GetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/licensing/", 100, 0, 1, skipCache: skipCache).ConfigureAwait(false);

            // A null read yields an empty dictionary rather than null.
            return null != licensing ? ParseLicensingVirtualSiteIds(((JObject)licensing).ToObject<HierarchicalKeyMultiValue>()) : new Dictionary<Guid, string>();
        }

        private static IDictionary<Guid, string> ParseLicensingVirtualSiteIds(HierarchicalKeyMultiValue licensing)
        {
            var retVal = new Dictionary<Guid, string>();
            // A licensing node with no children also yields an empty dictionary.
            if (null == licensing?.Children)
                return retVal;

            foreach (var child in licensing.Children)
            {
                // Each child's Self must parse as a GUID or a FormatException is thrown, and a
                // child without an Edition value throws KeyNotFoundException. For example, a child
                // whose Self is a GUID string and whose Values are {"Edition":"Premium"} becomes
                // one entry mapping that GUID to "Premium".
                retVal.Add(new Guid(child.Self), ((HierarchicalKeyMultiValueSlim)child).Values.ToObject<Dictionary<string, string>>()["Edition"]);
            }

            return retVal;
        }

        public string GetVirtualSiteIdEdition(string customerId, Guid virtualSiteId)
        {
            var licensingVirtualSiteIdValues = HkmvClient.GetAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing/{virtualSiteId}").ConfigureAwait(false).GetAwaiter().GetResult();
            // Returns null when the entry does not exist and GetAsync returns null.
            return licensingVirtualSiteIdValues?.Values.ToObject<Dictionary<string, string>>()["Edition"];
        }

        public Dictionary<string, string> GetWebSocket()
        {
            // These four members are thin wrappers that pass a fixed feature name to GetFeature or
            // GetFeatureAsync.
            return GetFeature("websocket");
        }

        public Dictionary<string, string> GetStorefrontState()
        {
            return GetFeature("storefrontstate");
        }

        public async Task<Dictionary<string, string>> GetWebSocketAsync()
        {
            return await GetFeatureAsync("websocket").ConfigureAwait(false);
        }

        public async Task<Dictionary<string, string>> GetStorefrontStateAsync()
        {
            return await GetFeatureAsync("storefrontstate").ConfigureAwait(false);
        }

        public Dictionary<string, string> GetFeatureSettings(string feature)
        {
            // Starts empty so a missing feature node returns an empty dictionary; a node whose
            // Values are null returns null instead.
            Dictionary<string, string> value = new Dictionary<string, string>();
            // The result is held as dynamic, so Values and ToObject are bound at run time. The
            // path takes the customer from HkmvClient.CustomerId while null is passed for the
            // control plane lookup.
            dynamic featureObject = HkmvClient.GetAsync($"controlplanes/{GetControlPlaneId(null)}/customers/{HkmvClient.CustomerId}/features/{feature}").ConfigureAwait(false).GetAwaiter().GetResult();
            if (featureObject != null)
            {
                value = featureObject.Values?.ToObject<Dictionary<string, string>>();
            }

            return value;
        }

        public string GetCloudValidLicenses()
        {
            var licenseEntries = GetCloudValidLicenseEntries();
            // Joins entries with commas, so "A:Std:X" and "B:Pro:Y" give "A:Std:X,B:Pro:Y"; a null
            // or empty list gives null.
            return licenseEntries != null && licenseEntries.Count > 0? String.Join(",", licenseEntries) : null;
        }

        public List<string> GetCloudValidLicenseEntries()
        {
            string customerId = HkmvClient.CustomerId;
            var virtualSiteIdDictionary = GetVirtualSiteIds(HkmvClient.CustomerId);
            // Only the first virtual site ID in the dictionary's enumeration order is used. On an
            // empty dictionary FirstOrDefault returns a default pair whose Key is Guid.Empty,
            // which is why the check below also tests for Empty.
            var virtualSiteId = virtualSiteIdDictionary?.FirstOrDefault().Key;
            if (!virtualSiteId.HasValue || Guid.Empty == virtualSiteId.Value)
            {
                return null;
            }

            var licenseSkusByEdition = GetCloudValidLicensesAsync(customerId, virtualSiteId.Value).ConfigureAwait(false).GetAwaiter().GetResult();
            // Without a "CloudLicenseSkus" entry there is nothing to list, so null is returned
            // rather than an empty list.
            if (licenseSkusByEdition == null || !licenseSkusByEdition.ContainsKey("CloudLicenseSkus"))
            {
                return null;
            }

            var licenseEntries = new List<string>();
            foreach (var entry in licenseSkusByEdition["CloudLicenseSkus"])
            {
                // Each SKU becomes ProductCode:Edition:LicenseModel, with the license model
                // written by its ToString form.
                licenseEntries.Add(entry.ProductCode + ":" + entry.Edition + ":" + entry.LicenseModel.ToString());
            }
            return licenseEntries;
        }
    }
}
