/*
 * Reads and writes per-customer licensing, partner/tenant links and feature data in a hierarchical
 * key store reached through HkmvClient, under keys shaped like
 * controlplanes/{controlPlaneId}/customers/{customerId}/.... Every store lookup first resolves the
 * customer's control plane id, then builds the key path from it. The parameterless overloads act
 * for HkmvClient.CustomerId and cache their results in _edition and _partnerStatus, which the sync
 * and async variants share. Synchronous partner methods block on their async counterparts, and
 * feature methods fetch the edition first and hand it to the merged-feature lookup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Sets the PreApproved flag under the customer's licensing key and returns the stored
        /// values as a CustomerServiceProfile, or null when the store result or its Values is null.
        /// </summary>
        public async Task<CustomerServiceProfile> SetCustomerServiceProfileAsync(string customerId, bool preApproved)
        {
            // The same one-entry dictionary serves as both the patch values and the set body, so
            // either path writes only PreApproved.
            var customerData = new Dictionary<string, bool>
            {
                { "PreApproved", preApproved }
            };

            // With Conditions set to null the patch is not gated on any existing value.
            var patchdata = new PatchValueAndConditionsParams
            {
                Values = JToken.FromObject(customerData),
                Conditions = null,
            };

            var customerControlPlaneId = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
            var keyPath = "controlplanes/" + customerControlPlaneId + "/customers/" + customerId + "/licensing";

            // A merge patch is tried first, and a null result makes the code fall back to a plain
            // set of the same key.
            var allocationResult = await HkmvClient.PatchAsync(keyPath, patchdata, MergeArrayHandling.Merge).ConfigureAwait(false);
            if (allocationResult == null)
            {
                allocationResult = await HkmvClient.SetAsync(keyPath, customerData).ConfigureAwait(false);
            }

            // The result is read through dynamic, so Values and ToObject are bound at run time and
            // the null-conditionals turn a missing result into null.
            return ((dynamic)allocationResult)?.Values?.ToObject<CustomerServiceProfile>();
        }

        // Get the edition
        public string GetEdition()
        {
            // The store is queried only while the cached field still equals string.Empty, and
            // whatever comes back is cached.
            if (_edition == string.Empty)
            {
                _edition = GetEdition(HkmvClient.CustomerId);
            }

            return _edition;
        }

        // Get the edition
        public string GetEdition(string customerId)
        {
            // A null or empty id returns null without touching the store.
            if (string.IsNullOrEmpty(customerId))
            {
                return null;
            }

            var customerControlPlaneId = GetControlPlaneId(customerId);
            var key = HkmvClient.Get<HierarchicalKeyMultiValue>(
                $"controlplanes/{customerControlPlaneId}/customers/{customerId}/licensing/");
            var values = key?.Values;
            // The dictionary indexer throws KeyNotFoundException when Values lacks an Edition
            // entry, and null comes back only when the key or its Values is null.
            return values?.ToObject<Dictionary<string, string>>()["Edition"];
        }

        // Gets whether or not the target customer is a partner or IDCS
        public PartnerStatus GetPartnerStatus()
        {
            // An Unknown result is cached as Unknown, so it is fetched again on every call.
            if (_partnerStatus == PartnerStatus.Unknown)
            {
                _partnerStatus = GetPartnerStatus(HkmvClient.CustomerId);
            }

            return _partnerStatus;
        }

        public PartnerStatus GetPartnerStatus(string customerId)
        {
            // Blocks the calling thread until the async lookup finishes, and ConfigureAwait(false)
            // keeps its continuation off the caller's context.
            return GetPartnerStatusAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public Dictionary<string, object?>? GetTenantsForPartner(string customerId)
        {
            return GetTenantsForPartnerAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public string? GetPartnerForTenant(string customerId)
        {
            return GetPartnerForTenantAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public async Task<string> GetEditionAsync()
        {
            if (_edition == string.Empty)
            {
                _edition = await GetEditionAsync(HkmvClient.CustomerId).ConfigureAwait(false);
            }

            return _edition;
        }

        // Get the edition Async API
        public async Task<string> GetEditionAsync(string customerId)
        {
            // Unlike the synchronous overload, a null or empty customerId is not screened out here
            // before the control plane lookup.
            var customerControlPlaneId = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
            var key = await HkmvClient.GetAsync(
                $"controlplanes/{customerControlPlaneId}/customers/{customerId}/licensing/")
                .ConfigureAwait(false);
            var values = ((dynamic)key)?.Values;
            // The same indexer rule applies: a missing Edition entry throws rather than returning
            // null.
            string? edition = values?.ToObject<Dictionary<string, string>>()["Edition"];
            return edition;
        }

        // Gets whether or not the target customer is a partner or IDCS
        public async Task<PartnerStatus> GetPartnerStatusAsync()
        {
            if (_partnerStatus == PartnerStatus.Unknown)
            {
                _partnerStatus = await GetPartnerStatusAsync(HkmvClient.CustomerId).ConfigureAwait(false);
            }

            return _partnerStatus;
        }

        /// <summary>
        /// Gets whether or not the target customer is a partner.
        /// </summary>
        public async Task<PartnerStatus> GetPartnerStatusAsync(string customerId)
        {
            if (string.IsNullOrEmpty(customerId))
            {
                return PartnerStatus.Unknown; // Don't know if it's a partner since we don't know the tenant
            }

            var customerControlPlaneId = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
            // depth 1 brings back the customer key together with its direct children, which the
            // checks below inspect by their Self names.
            var key = await HkmvClient.GetAsync(
                    $"controlplanes/{customerControlPlaneId}/customers/{customerId}/",
                    depth: 1)
                .ConfigureAwait(false);
            HierarchicalKeyMultiValue keyStruct = ((dynamic)key)?.ToObject<HierarchicalKeyMultiValue>();
            if (key == null || keyStruct == null)
            {
                return PartnerStatus.Unknown;
            }

            // The "tenants" child is checked before "partner", so a customer key that has both
            // children reports Partner rather than Tenant.
            if (keyStruct.Children.Any(k =>
                "tenants".Equals(k.Self, StringComparison.OrdinalIgnoreCase)))
            {
                return PartnerStatus.Partner;
            }

            return keyStruct.Children.Any(k =>
                "partner".Equals(k.Self, StringComparison.OrdinalIgnoreCase))
                ? PartnerStatus.Tenant
                : PartnerStatus.Unknown;
        }

        public async Task<Dictionary<string, object?>?> GetTenantsForPartnerAsync(string customerId)
        {
            // The partner check performs its own store reads, and any status other than Partner,
            // Unknown included, yields null.
            if (string.IsNullOrEmpty(customerId) || await GetPartnerStatusAsync(customerId).ConfigureAwait(false) != PartnerStatus.Partner)
            {
                return null;
            }

            var tenantKey = $"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/tenants";
            var queryResult = await HkmvClient.GetAsync($"{tenantKey}", depth: 1).ConfigureAwait(false);
            // The explicit cast keeps null as null but throws if the store returns a token that is
            // not a JObject.
            var tenantsObj = (JObject)queryResult;
            // A null result means nothing was found at the tenants key, while an empty dictionary
            // means the key exists with no children.
            Dictionary<string, object?>? tenantsResponse = null;
            if (tenantsObj != null)
            {
                tenantsResponse = new Dictionary<string, object?>();
                var treeTenants = tenantsObj["Children"]?.ToList();
                if (treeTenants != null && treeTenants.Any())
                {
                    foreach (var t in treeTenants)
                    {
                        var tenantId = (string)t["Self"];
                        // Each entry maps a child's Self name to that child's whole token, and Add
                        // throws if two children share a Self value.
                        tenantsResponse.Add(tenantId, t);
                    }
                }
            }

            return tenantsResponse;
        }

        public async Task<string?> GetPartnerForTenantAsync(string customerId)
        {
            if (string.IsNullOrEmpty(customerId))
            {
                return null; // Don't know if it's a tenant
            }
            
            var customerControlPlaneId = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
            // depth 0 reads only the partner key itself, not anything below it.
            var key = await HkmvClient.GetAsync(
                    $"controlplanes/{customerControlPlaneId}/customers/{customerId}/partner",
                    depth: 0)
                .ConfigureAwait(false);
            string partnerId = null;
            // partnerId stays null when the key is absent, when its Values is null, or when no
            // PartnerId entry exists.
            if (key != null)
            {
                ((dynamic)key).Values?.ToObject<Dictionary<string, string>>().TryGetValue("PartnerId", out partnerId);
            }

            return partnerId;
        }

        // Features Methods
        public Dictionary<string, string>? GetFeature(string feature)
        {
            // Uses the cached edition of HkmvClient.CustomerId, querying the store only on the
            // first call.
            var edition = GetEdition();
            var features = GetMergedFeatures(HkmvClient.CustomerId, edition, feature);

            // A non-empty merged result is assumed to contain the requested name. For example, if
            // merging "X" yields no entries, the method returns null instead of indexing.
            return features.Count > 0 ? features[feature] : null;
        }

        public async Task<Dictionary<string, string>?> GetFeatureAsync(string feature)
        {
            var edition = await GetEditionAsync().ConfigureAwait(false);
            var features = await GetMergedFeaturesAsync(HkmvClient.CustomerId, edition, feature).ConfigureAwait(false);

            return features.Count > 0 ? features[feature] : null;
        }

        // Get all features for an edition
        public Dictionary<string, Dictionary<string, string>> GetFeatures()
        {
            var edition = GetEdition();
            // "*" asks the merge for every feature of the edition.
            return GetMergedFeatures(HkmvClient.CustomerId, edition, "*");
        }

        // Get all features for a customer
        public Dictionary<string, Dictionary<string, string>> GetFeaturesForCust(string customerId, string edition = null)
        {
            // The edition is looked up only when the caller passes null.
            edition ??= GetEdition(customerId);
            // The id is lowercased for the feature merge but passed unchanged to the edition
            // lookup above.
            return GetMergedFeatures(customerId.ToLowerInvariant(), edition, "*");
        }

        // Get all features for a customer from datastore async
        public async Task<Dictionary<string, Dictionary<string, string>>> GetFeaturesForCustAsync(string customerId, string edition = null, string feature = "*")
        {
            // The same rule holds here: a caller-supplied edition skips the store read, and only
            // the merge step gets the lowercased id.
            edition ??= await GetEditionAsync(customerId).ConfigureAwait(false);
            return await GetMergedFeaturesAsync(customerId.ToLowerInvariant(), edition, feature).ConfigureAwait(false);
        }
    }
}
