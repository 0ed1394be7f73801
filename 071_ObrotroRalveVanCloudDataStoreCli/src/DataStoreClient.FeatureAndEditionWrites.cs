/*
 * Writes feature, edition, licensing and partner settings into a hierarchical key-value store
 * through HkmvClient, and reads a customer's canary options, using slash-separated keys under
 * "controlplanes/{id}/". Every write first sends the values through PatchAsync with no conditions
 * attached, and only when that returns null sends the same dictionary through SetAsync. The
 * returned Values are converted back into a string dictionary, or null when both calls return
 * null. The control-plane id comes from GetControlPlaneId for control-plane and edition paths, and
 * from GetControlPlaneIdAsync for customer paths.
 */
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        public async Task<Dictionary<string, string>> GetCanaryOptionForCustomerAsync(string customerId, string controlPlaneId = null)
        {
            // A caller that already knows the control-plane id skips this lookup.
            if(controlPlaneId == null)
                controlPlaneId = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
            var hkey = $"controlplanes/{controlPlaneId}/customers/{customerId}/canary";

            var data = await HkmvClient.GetAsync(hkey).ConfigureAwait(false);
            // The null-conditional returns null when the store has nothing for the key; otherwise
            // the stored Values become a string dictionary.
            return data?.Values.ToObject<Dictionary<string, string>>();
        }
        public Dictionary<string, string> SetFeatureForControlPlane(string feature, Dictionary<string, string> data)
        {
            // The caller's dictionary is serialized into a JToken for the patch, while the
            // SetAsync fallback receives the dictionary itself.
            var patchModel = new PatchValueAndConditionsParams()
            {
                Values = JToken.FromObject(data),
                Conditions = null
            };
            // Blocks the calling thread until the patch finishes, so this method does not return
            // until the store has answered.
            var result = HkmvClient.PatchAsync($"controlplanes/{GetControlPlaneId()}/features/{feature}", patchModel)
                .ConfigureAwait(false)
                .GetAwaiter()
                .GetResult();

            if (result == null)
            {
                // GetControlPlaneId is evaluated again here to build the same key as the patch.
                result = HkmvClient.SetAsync($"controlplanes/{GetControlPlaneId()}/features/{feature}", data)
                        .ConfigureAwait(false)
                        .GetAwaiter()
                        .GetResult();
            }

            return result?.Values.ToObject<Dictionary<string, string>>();
        }

        public Dictionary<string, string> SetFeatureForEdition(string edition, string feature, Dictionary<string, string> data)
        {

            var patchModel = new PatchValueAndConditionsParams()
            {
                Values = JToken.FromObject(data),
                Conditions = null
            };
            // The feature is nested under the edition, e.g. edition "pro" and feature "x" give
            // "controlplanes/{id}/editions/pro/x".
            var result = HkmvClient.PatchAsync($"controlplanes/{GetControlPlaneId()}/editions/{edition}/{feature}", patchModel)
                .ConfigureAwait(false)
                .GetAwaiter()
                .GetResult();

            if (result == null)
            {
                result = HkmvClient.SetAsync($"controlplanes/{GetControlPlaneId()}/editions/{edition}/{feature}", data)
                        .ConfigureAwait(false)
                        .GetAwaiter()
                        .GetResult();
            }

            return result?.Values.ToObject<Dictionary<string, string>>();
        }

        public Dictionary<string, string> SetFeatureForCustomer(string customerId, string feature, Dictionary<string, string> data)
        {
            // Blocking wrapper around SetFeatureForCustomerAsync, returning the same dictionary or
            // null.
            return SetFeatureForCustomerAsync(customerId,feature,data).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public async Task<Dictionary<string, string>> SetFeatureForCustomerAsync(string customerId, string feature, Dictionary<string, string> data)
        {
            var patchModel = new PatchValueAndConditionsParams() {
                Values = JToken.FromObject(data),
                Conditions = null
            };

            // The customer's control-plane id is awaited inside the key, and it is looked up again
            // if the fallback below runs.
            var result = await HkmvClient.PatchAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/features/{feature}", patchModel).ConfigureAwait(false);

            if (result == null) {
                result = await HkmvClient.SetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/features/{feature}", data).ConfigureAwait(false);
            }

            return result?.Values.ToObject<Dictionary<string, string>>();
        }

        public async Task<string> SetEditionAsync(string customerId, string edition)
        {
            Dictionary<string, string> data = new Dictionary<string, string>()
            {
                {"Edition", edition}
            };
            var patchModel = new PatchValueAndConditionsParams()
            {
                Values = JToken.FromObject(data),
                Conditions = null
            };
            // Only the single "Edition" entry is patched under the customer's licensing key.
            var result = await HkmvClient.PatchAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/licensing", patchModel).ConfigureAwait(false);
            if (result == null)
            {
                result = await HkmvClient.SetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/licensing", data).ConfigureAwait(false);
            }
            // A null result yields null for the whole chain; a non-null result whose values lack
            // "Edition" makes the indexer throw KeyNotFoundException.
            return result?.Values.ToObject<Dictionary<string, string>>()["Edition"];
        }

        public async Task<bool> SetPartnerStatusAsync(string customerId, PartnerStatus partner, string entitlementGuid = null)
        {
            var data = new Dictionary<string, string>() { };
            string hkey;
            // The status picks both the last key segment and the entry to write: Tenant writes an
            // empty PartnerId under "partner", Partner writes the entitlement guid under
            // "tenants".
            switch (partner)
            {
                case PartnerStatus.Tenant:
                    hkey = "partner";
                    data["PartnerId"] = string.Empty;
                    break;
                case PartnerStatus.Partner:
                    hkey = "tenants";
                    // A Partner status without an entitlement guid returns false before any store
                    // call.
                    if (entitlementGuid == null) return false;
                    data["PartnerEntitlementGuid"] = entitlementGuid;
                    break;
                // Any other status value returns true without writing anything.
                default: return true;
            }

            var patchModel = new PatchValueAndConditionsParams()
            {
                Values = JToken.FromObject(data),
                Conditions = null
            };
            // The key ends with the segment chosen in the switch, e.g.
            // "controlplanes/{id}/customers/{customerId}/tenants" for a partner.
            var result = await HkmvClient.PatchAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/{hkey}", patchModel).ConfigureAwait(false);
            if (result == null)
            {
                result = await HkmvClient.SetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/{hkey}", data).ConfigureAwait(false);
            }
            // Success means only that the store returned a result for the patch or the set.
            return result != null;
        }
    }
}
