using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// Datastore sdk client to manage hierarchicalkeymultivalue resources
    /// </summary>
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Uses the Patch method to update an object. If no object is found, it uses the PUT method to insert it.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="controlplane"></param>
        /// <param name="key"></param>
        /// <param name="data"></param>
        /// <param name="conditions"></param>
        /// <param name="mergeArrayHandling"></param>
        /// <returns></returns>
        public async Task<T> SetKeyValueAsync<T>(string controlplane,
                                                string key,
                                                object data,
                                                string conditions = null,
                                                MergeArrayHandling mergeArrayHandling = MergeArrayHandling.Merge)
        {
            PatchValueAndConditionsParams requestData = new PatchValueAndConditionsParams
            {
                Values = JToken.FromObject(data),
                Conditions = conditions
            };

            // PatchAsync yielding null is taken as "key does not exist", and only then is a full
            // SET issued. A patch that fails for another reason and returns null also falls
            // through to SET, which writes data without the conditions.
            dynamic result = await HkmvClient.PatchAsync("controlplanes/" + controlplane + "/" + key, requestData, mergeArrayHandling)
                .ConfigureAwait(false);

            if (result == null)
            {
                result = await HkmvClient.SetAsync("controlplanes/" + controlplane + "/" + key, data).ConfigureAwait(false);
            }

            // A missing result or missing Values gives default(T) rather than throwing.
            return result?.Values?.ToObject<T>();
        }

        /// <summary>
        /// This method deletes any provided key and optionally delete any heirarchical elements contained if
        /// the recursive argument is specified.
        /// </summary>
        /// <param name="key">required argument which represents the base key being deleted.</param>
        /// <param name="recursive">optional boolean argument indicating whether or no all children should be deleted.</param>
        /// <returns></returns>
        public Dictionary<string, object> DeleteKey(string key, bool recursive)
        {
            // This blocks the caller until the async delete completes. ConfigureAwait(false) on
            // the awaited task does not stop a caller on a single-threaded context from blocking
            // here.
            return this.DeleteKeyAsync(key, recursive).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// This method deletes any provided key and optionally delete any heirarchical elements contained if
        /// the recursive argument is specified.
        /// </summary>
        /// <param name="key">required argument which represents the base key being deleted.</param>
        /// <param name="recursive">optional boolean argument indicating whether or no all children should be deleted.</param>
        /// <returns></returns>
        public async Task<Dictionary<string, object>> DeleteKeyAsync(string key, bool recursive)
        {
            dynamic hkmv = await HkmvClient.DeleteAsync(
                "controlplanes/" + await this.GetControlPlaneIdAsync().ConfigureAwait(false) + "/" + key,
                recursive).ConfigureAwait(false);

            return hkmv?.Values?.ToObject<Dictionary<string, object>>();
        }

        /// <summary>
        /// Delete provided values at given key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public Dictionary<string, object> DeleteKeyValues(string key, string[] values)
        {
            return this.DeleteKeyValuesAsync(key, values).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// Delete provided values at given key
        /// </summary>
        /// <param name="key"></param>
        /// <param name="values"></param>
        /// <returns></returns>
        public async Task<Dictionary<string, object>> DeleteKeyValuesAsync(string key, string[] values)
        {
            dynamic hkmv = await HkmvClient.DeleteValuesAsync(
                "controlplanes/" + await this.GetControlPlaneIdAsync().ConfigureAwait(false) + "/" + key,
                values).ConfigureAwait(false);

            return hkmv?.Values?.ToObject<Dictionary<string, object>>();
        }

        /// <summary>
        /// This method will set up a customer alias in the config file for future uses.
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="alias"></param>
        /// <returns></returns>
        public string SetCustomerAlias(string customerId, string alias)
        {
            return this.SetCustomerAliasAsync(customerId, alias).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        /// <summary>
        /// This method will set up a customer alias in the config file for future uses.
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="alias"></param>
        /// <returns></returns>
        public async Task<string> SetCustomerAliasAsync(string customerId, string alias)
        {
            // The control plane comes from the target customer, not from the client's own
            // customer, so aliases land beside that customer's key.
            var controlplane = await this.GetControlPlaneIdAsync(customerId).ConfigureAwait(false);

            var linkPath = $"controlplanes/{controlplane}/customers/";

            dynamic symlink =
                await HkmvClient.SetSymbolicLinkAsync(linkPath + alias, linkPath + customerId).ConfigureAwait(false);

            // This throws if SetSymbolicLinkAsync returns null, because symlink is dereferenced
            // without a check.
            return symlink.HRef;
        }

        /// <summary>
        /// This method will retrieve CWC service settings for the provided customer. These wil
        /// be a combination of settings defined at the servce level (cwc) and the customer level.
        /// </summary>
        /// <returns></returns>
        public Dictionary<string, object> GetCwcSettings()
        {
            var cwcSettings = new Dictionary<string, object>();

            var bulkRequest = new List<BulkQueryParams>
            {
                new BulkQueryParams
                {
                    Key = $"controlplanes/{this.GetControlPlaneId()}/services/cwc",
                    Depth = 0
                },
                new BulkQueryParams
                {
                    Key = $"controlplanes/{this.GetControlPlaneId()}/customers/{this.HkmvClient.CustomerId}/identity",
                    Depth = 0
                }
            };

            var bulkResults = this.HkmvClient.BulkGet<List<BulkQueryParamsResponse>>(bulkRequest);

            // The two results are read by position, so the service-level entry must stay first in
            // bulkRequest and the customer identity entry second. A null list skips both.
            if (bulkResults?[0].Result != null)
            {
                // process service level cwc settings first
                var serviceSettings = ((HierarchicalKeyMultiValueSlim)bulkResults[0].Result)?.Values?.ToObject<Dictionary<string, object>>();

                // Dictionary.Add throws on a duplicate key. Keys are case sensitive, so
                // "routingTemplateUri" copied here and the "RoutingTemplateUri" added below can
                // coexist. An identity setting whose name matches a service setting or a derived
                // URL key overrides it.
                serviceSettings?.ToList().ForEach(x => cwcSettings.Add(x.Key, x.Value));

                // Derived URLs are added only when the service settings carry a routing template,
                // so a customer without one gets no Tenant or service URLs.
                if (serviceSettings != null && serviceSettings.TryGetValue("routingTemplateUri", out var routingtpl))
                {
                    var routingTemplateUriString = (string)routingtpl;
                    cwcSettings.Add("RoutingTemplateUri", routingTemplateUriString);
                    cwcSettings.Add("TicketingUri", routingTemplateUriString.Replace("[service]", "ticketing").Replace("[customer]", this.HkmvClient.CustomerId));
                    cwcSettings.Add("IdentityUri", routingTemplateUriString.Replace("[service]", "identity").Replace("[customer]", this.HkmvClient.CustomerId));
                    cwcSettings.Add("DirectoryUri", routingTemplateUriString.Replace("[service]", "directory").Replace("[customer]", this.HkmvClient.CustomerId));
                    cwcSettings.Add("CwsUri", routingTemplateUriString.Replace("[service]", "cws").Replace("[customer]", this.HkmvClient.CustomerId));
                    cwcSettings.Add("Tenant", this.HkmvClient.CustomerId);
                }

                if (bulkResults[1].Result != null)
                {
                    var identitySettings = ((HierarchicalKeyMultiValueSlim)bulkResults[1].Result)?.Values?.ToObject<Dictionary<string, object>>();

                    // Identity values are merged last. Any key that is already present is
                    // overridden.
                    identitySettings?.ToList().ForEach(x => cwcSettings[x.Key] = x.Value);
                }
            }

            return cwcSettings;
        }

        /// <summary>
        /// Get the credentials for admin that is actuating the token
        /// </summary>
        /// <param name="virtualSiteId">customer virtual site ID</param>
        /// <returns></returns>
        public ObviNexAuthenticationProfile GetAdminCredentialsForVirtualSiteId(Guid virtualSiteId)
        {
            ObviNexAuthenticationProfile creds = new ObviNexAuthenticationProfile
            {
                // Only create in memory because we don't want to
                // upodate the instance variables of our client
                // object.
                InMemoryOnly = true
            };

            HierarchicalKeyMultiValue hk = HkmvClient.Get<HierarchicalKeyMultiValue>(
                $"controlplanes/{this.GetControlPlaneId()}/customers/{this.HkmvClient.CustomerId}/services/xaexpress/admincustomerkeys", 100, 0, 1);

            if (hk?.Children != null)
            {
                foreach (HierarchicalKeyMultiValue child in hk.Children)
                {
                    Dictionary<string, string> item = child.Values?.ToObject<Dictionary<string, string>>();
                    // The virtual site check runs before the InstanceId and ServiceName checks. A
                    // malformed VirtualSiteId value makes new Guid throw and ends the whole
                    // search.
                    if (item != null && item.ContainsKey("VirtualSiteId") &&
                        new Guid(item["VirtualSiteId"]) == virtualSiteId && item.ContainsKey("InstanceId") &&
                        item.ContainsKey("ServiceName"))
                    {
                        if (item.ContainsKey("PrivateKey"))
                        {
                            creds.ServiceKey = item["PrivateKey"];
                        }
                        else
                        {
                            // A PrivateKey in the plain values is used first. If it is absent, the
                            // stored secret under the child's key is fetched instead.
                            var secret = HkmvClient.GetSecret(child.Key.ToString(), "PrivateKey");
                            if (string.IsNullOrEmpty(secret?.Value))
                            {
                                // A matching entry with no retrievable key is skipped so a later
                                // child for the same site can still supply credentials.
                                continue;
                            }

                            creds.ServiceKey = secret.Value;
                        }

                        creds.CustomerId = child.Self;
                        creds.InstanceId = item["InstanceId"];
                        creds.ServiceName = item["ServiceName"];
                        // The first child with a usable key wins. If none qualifies, the returned
                        // profile has only InMemoryOnly set.
                        break;
                    }
                }
            }

            return creds;
        }

        /// <summary>
        /// Get tenant credentials for a given virtual site
        /// </summary>
        /// <param name="virtualSiteId">virutal site ID</param>
        /// <returns></returns>
        public ObviNexAuthenticationProfile GetTenantCredentialsForVirtualSiteId(Guid virtualSiteId)
        {
            // Virtual sites owned by the client's own customer use the client's current
            // credentials directly. No tenant lookup is done for them.
            var vsids = GetVirtualSiteIds(HkmvClient.CustomerId);

            if (vsids.ContainsKey(virtualSiteId))
            {
                return HkmvClient.Credentials;
            }

            var tenantsKey = $"controlplanes/{GetControlPlaneId()}/customers/{HkmvClient.CustomerId}/tenants";

            HierarchicalKeyMultiValue hkmv = HkmvClient.Get<HierarchicalKeyMultiValue>(tenantsKey);

            // The tenants key stores virtual site id to tenant customer id pairs as its values.
            var cid = hkmv?.Values?[virtualSiteId.ToString()]?.ToString();
            if (!string.IsNullOrEmpty(cid))
            {
                return GetTenantCredentials(cid, hkmv);
            }

            // Null means the site belongs to neither this customer nor any mapped tenant.
            return null;
        }

        /// <summary>
        /// Get customer credentials from customer ID. If a customer has been renamed then return alias pointer.
        /// </summary>
        /// <param name="tenantCustomerId"></param>
        /// <returns></returns>
        public ObviNexAuthenticationProfile GetTenantCredentials(string tenantCustomerId)
        {
            // Passing no tenants record makes the overload work the lookup out itself.
            return GetTenantCredentials(tenantCustomerId, null);
        }

        /// <summary>
        /// Sets the aggregation mapping for a given hub and spoke customer
        /// </summary>
        /// <param name="hubCustomerId"></param>
        /// <param name="spokeCustomerId"></param>
        /// <returns></returns>
        public async Task<IEnumerable<string>> SetAggregationMappingForCustomerAsync(string hubCustomerId, string spokeCustomerId)
        {
            var mapping = await this.GetAggregationMappingForCustomerAsync(hubCustomerId).ConfigureAwait(false);
            // The mapping is copied to a list so the new spoke can be appended without altering
            // the fetched sequence.
            var finalMapping = mapping.ToList();

            // Spoke ids compare case-insensitively, so re-adding an existing spoke writes nothing
            // and returns the current mapping.
            if (finalMapping.Contains(spokeCustomerId, StringComparer.OrdinalIgnoreCase))
            {
                return finalMapping;
            }

            finalMapping.Add(spokeCustomerId);

            // The whole array is sent under "mapping". The merge below relies on PatchAsync's
            // default array handling.
            var data = new Dictionary<string, object>
            {
                { "mapping", finalMapping }
            };

            var patchData = new PatchValueAndConditionsParams
            {
                Values = JToken.FromObject(data),
                Conditions = null
            };

            dynamic patch = await this.HkmvClient.PatchAsync(
                "controlplanes/" + await this.GetControlPlaneIdAsync(hubCustomerId).ConfigureAwait(false) + "/customers/" + hubCustomerId + "/aggregation/", patchData).ConfigureAwait(false);

            // As in SetKeyValueAsync, a null patch is treated as a missing aggregation key and the
            // mapping is created with SET.
            if (patch == null)
            {
                await this.HkmvClient.SetAsync(
                    "controlplanes/" + await this.GetControlPlaneIdAsync(hubCustomerId).ConfigureAwait(false) + "/customers/" + hubCustomerId + "/aggregation/",
                    data).ConfigureAwait(false);
            }

            // The list is returned as the client intended it to be stored. It is not re-read from
            // the store.
            return finalMapping;
        }
    }
}
