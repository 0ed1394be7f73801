using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Authentication.Interfaces;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using Obrotro.RalveVan.Cloud.DataStore.Models;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Add a customer (tenant) to a Partner
        /// </summary>
        /// <param name="partnerId">partnerId</param>
        /// <param name="customerId">customerId</param>
        /// <returns>true if successful, false otherwise</returns>
        public async Task<bool> AddTenantToPartnerAsync(string partnerId, string customerId)
        {
            if (string.IsNullOrEmpty(partnerId) || string.IsNullOrEmpty(customerId))
            {
                return false;
            }
            // if customer is already a partner, do not link to another partner
            if (await GetPartnerStatusAsync(customerId).ConfigureAwait(false) == PartnerStatus.Partner)
            {
                // An account with Partner status is never linked under another partner; a tenant
                // or Unknown status passes this check.
                return false;
            }
            // get tenants. This is not an existence check (href.Exists), since a partner may not have any tenants yet.
            Dictionary<string, object> result = await GetTenantsForPartnerAsync(partnerId).ConfigureAwait(false);
            // A null result means the tenant list could not be read, which is different from an
            // empty dictionary for a partner with no tenants yet.
            if (result == null)
            {
                return false;
            }
            // Linking happens only when the customer is not yet listed, so a repeated call with
            // the same pair writes nothing and still returns true.
            if (!result.ContainsKey(customerId))
            {
                // Create a symbolic link from partner/tenants/{customerId} to /Customers(xx)/yy/customers(zz)
                await HkmvClient.SetSymbolicLinkAsync
                    (
                    $"controlplanes/{await GetControlPlaneIdAsync(partnerId).ConfigureAwait(false)}/customers/{partnerId}/tenants/{customerId}"
                    , $"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}"
                    , HierarchicalKeyMultiValueKeyOutputFormat.KeyValuePairsJToken
                    ).ConfigureAwait(false);
                // create a link from tenant/partner/ to /customers(zz)
                var values = new Dictionary<string, string> { { "PartnerId", partnerId } };
                // Each side is resolved through its own control plane id, so partner and customer
                // may live under different control planes.
                var patchdata = new PatchValueAndConditionsParams()
                {
                    Values = JToken.FromObject(values),
                    Conditions = null
                };
                // The symbolic link above is written before the customer's PartnerId is set, so if
                // this patch returns null the partner's tenants entry already exists while false
                // is returned.
                dynamic resp = await HkmvClient.PatchAsync(
                    $"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/partner/"
                    , patchdata, MergeArrayHandling.Merge, HierarchicalKeyMultiValueKeyOutputFormat.KeyValuePairsJToken).ConfigureAwait(false);
                if (resp == null) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Removes a tenant from a Partner
        /// </summary>
        /// <param name="partnerId">partnerId to remove from</param>
        /// <param name="customerId">customerId to remove</param>
        /// <returns>true if successful, false otherwise</returns>
        public async Task<bool> RemoveTenantFromPartnerAsync(string partnerId, string customerId)
        {
            if (string.IsNullOrEmpty(partnerId) || string.IsNullOrEmpty(customerId))
            {
                return false;
            }

            var result = await GetTenantsForPartnerAsync(partnerId).ConfigureAwait(false);
            if (result == null)
            {
                return false;
            }
            // A customer not listed under the partner is left alone and true is returned, so
            // removing an absent tenant counts as success.
            if (result.ContainsKey(customerId))
            {
                // enterprise/partner/tenants has customerId; remove it and the underlying link, else ignore
                dynamic response = await HkmvClient.DeleteAsync
                    (
                    $"controlplanes/{await GetControlPlaneIdAsync(partnerId).ConfigureAwait(false)}/customers/{partnerId}/tenants/{customerId}"
                    , false
                    , HierarchicalKeyMultiValueKeyOutputFormat.KeyValuePairsJToken
                    ).ConfigureAwait(false);
                // The partner-side entry is deleted first; if that delete fails, the customer's
                // PartnerId is left unchanged.
                if (response == null)
                {
                    return false;
                }
                // Remove link between enterprise/partner/ to /customers/tenant
                var values = new Dictionary<string, string> { { "PartnerId", String.Empty } };
                // PartnerId is cleared by writing an empty string rather than deleting the key,
                // which matches how SetPartnerStatus marks an account as a tenant.
                var patchdata = new PatchValueAndConditionsParams()
                {
                    Values = JToken.FromObject(values),
                    Conditions = null
                };
                dynamic resp = await HkmvClient.PatchAsync(
                    $"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/partner/"
                    , patchdata, MergeArrayHandling.Merge, HierarchicalKeyMultiValueKeyOutputFormat.KeyValuePairsJToken).ConfigureAwait(false);
                if (resp == null) { return false; }
            }
            return true;
        }

        /// <summary>
        /// Sets a given customer's edition.
        /// </summary>
        /// <param name="customerId">customerId for the customer</param>
        /// <param name="edition">The product edition (enterprise, platinum, etc.)</param>
        /// <returns> The Edition if success </returns>
        public string SetEdition(string customerId, string edition)
        {
            var values = new Dictionary<string, string> { { "Edition", edition } };
            var patchdata = new PatchValueAndConditionsParams()
            {
                Values = JToken.FromObject(values),
                Conditions = null
            };
            // A patch merges into an existing licensing node; a null response is taken to mean the
            // node is missing, so SetAsync creates it with the same values.
            dynamic resp = HkmvClient.PatchAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing", patchdata, MergeArrayHandling.Merge).ConfigureAwait(false).GetAwaiter().GetResult();
            if (resp == null)
            {
                // try another approach - in case this is the first time an edition is being set
                resp = HkmvClient.SetAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing", values).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            // The stored Edition is read back from the response; null is returned when both calls
            // gave no response.
            return resp?.Values.ToObject<Dictionary<string, string>>()["Edition"];
        }

        /// <summary>
        /// Sets or replaces a given customer's partner status.
        /// </summary>
        /// <param name="customerId">customerId for the customer</param>
        /// <param name="partner">"true" setting means customerId is a partner
        /// "false" setting means customerId is a tenant
        /// "unknown" setting to cause a no-op </param>
        /// <param name="entitlementGuid">If customerId is a partner, this is required</param>
        /// <returns> true if "true" or "false" setting succeeds, false otherwise</returns>
        public bool SetPartnerStatus(string customerId, PartnerStatus partner, string entitlementGuid = null)
        {
            var values = new Dictionary<string, string> { };
            string setting;
            // Each status writes to a different node: Tenant clears PartnerId under "partner",
            // while Partner records the entitlement guid under "tenants".
            switch (partner)
            {
                case PartnerStatus.Tenant:
                    setting = "partner";
                    values["PartnerId"] = string.Empty;
                    break;
                case PartnerStatus.Partner:
                    setting = "tenants";
                    // Partner status needs an entitlement guid; when it is null, false is returned
                    // and nothing is written.
                    if (entitlementGuid == null)
                    {
                        return false;
                    }
                    values["PartnerEntitlementGuid"] = entitlementGuid;
                    break;
                case PartnerStatus.Unknown:
                // Unknown and any unlisted value return true without writing anything, so true
                // alone does not show that a write happened.
                default:
                    return true;    // no-op
            }
            var patchdata = new PatchValueAndConditionsParams()
            {
                Values = JToken.FromObject(values),
                Conditions = null
            };
            dynamic resp = HkmvClient.PatchAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/{setting}", patchdata, MergeArrayHandling.Merge)
                .ConfigureAwait(false).GetAwaiter().GetResult();
            // Success here only means the patch returned a response; there is no SetAsync
            // fallback, so a missing node stays unwritten.
            return resp != null;
        }

        /// <summary>
        /// Adds a customer (tenant) to a Partner.
        /// </summary>
        /// <param name="partnerId">Partner to which to add the customerId</param>
        /// <param name="customerId">Customer to add to the partner.</param>
        /// <returns> true if the add has no error, false otherwise.</returns>
        public bool AddTenantToPartner(string partnerId, string customerId)
        {
            // This blocks the calling thread until the async operation completes;
            // ConfigureAwait(false) lets the continuation run off the caller's context.
            return AddTenantToPartnerAsync(partnerId, customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Removes a tenant from a Partner
        /// </summary>
        /// <param name="partnerId">partnerId to remove from</param>
        /// <param name="customerId">customerId to remove</param>
        /// <returns>true if successful, false otherwise</returns>
        public bool RemoveTenantFromPartner(string partnerId, string customerId)
        {
            return RemoveTenantFromPartnerAsync(partnerId, customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }
        /// <summary>
        /// Sets virtual site's edition.
        /// </summary>
        /// <param name="customerId">The customer's customerId</param>
        /// <param name="virtualSiteId">Virtual site's ID</param>
        /// <param name="edition">Product edition</param>
        /// <returns>The stored edition</returns>
        public string SetVirtualSiteIdEdition(string customerId, Guid virtualSiteId, string edition)
        {
            var values = new Dictionary<string, string> { { "Edition", edition } };
            var patchdata = new PatchValueAndConditionsParams()
            {
                Values = JToken.FromObject(values),
                Conditions = null
            };
            dynamic resp = HkmvClient.PatchAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing/{virtualSiteId}", patchdata, MergeArrayHandling.Merge).ConfigureAwait(false).GetAwaiter().GetResult();
            // This is the same fallback as SetEdition: when the per-site patch gives no response,
            // SetAsync writes the site's licensing node, for example licensing/{virtualSiteId}.
            if (resp == null)
            {
                resp = HkmvClient.SetAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/licensing/{virtualSiteId}", values).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            return resp?.Values.ToObject<Dictionary<string, string>>()["Edition"];
        }
    }
}
