using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// Consolidated static feature flag client for VNEXT
    /// </summary>
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Gets features and properties for feature fine grained granularity for a customer
        /// </summary>
        /// <param name="customerId">customer id</param>
        /// <param name="feature">name of the customer feature to filter on. * indicates all</param>
        /// <param name="edition">customers edition. Leave empty to let the SDK discover</param>
        /// <returns>dictionary of dictionaries containing properties and value for each feature</returns>
        public async Task<Dictionary<string, Dictionary<string, string>>> GetFeatureForCustomerEditionAsync(
            string customerId, string feature, string edition = null)
        {
            // A null edition triggers a lookup. An empty string is passed through as is and does
            // not trigger discovery.
            string edit = edition ?? await GetEditionAsync(customerId).ConfigureAwait(false);
            // The customer id is lower-cased only after edition discovery, so GetEditionAsync
            // receives the id as the caller passed it. A null customerId throws here.
            return await GetMergedFeaturesAsync(customerId.ToLowerInvariant(), edit, feature).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the Feature names and details about whether its enabled, override-customer or canary-enabled
        /// Resolves overrides/canary based on Customer, Edition, Control Plane. 
        /// In case there's conflict, preference given to Customer and Canary
        /// </summary>
        /// <param name="customerId">customer id</param>
        /// <param name="edition">customers edition (if known). If empty, it'll be discovered</param>
        /// <returns></returns>
        public async Task<Dictionary<string, CustomerFeatureDetails>> GetFeatureEnabledDetailsForCustomerAsync(
            string customerId, string edition = null)
        {
            string edit = edition ?? await GetEditionAsync(customerId).ConfigureAwait(false);
            // "*" asks for every feature, so the details cover all of them.
            CustomerNonMergedFeatures nonMergedFeatures =
                await GetNonMergedFeaturesAsync(customerId.ToLowerInvariant(), edit, "*").ConfigureAwait(false);

            return GetFeatureEnabledDetails(nonMergedFeatures);
        }

        /// <summary>
        /// Gets the Feature names and details about whether its enabled, override-customer or canary-enabled.
        /// Resolves overrides/canary based on Customer, Edition, Control Plane. 
        /// In case there's conflict, preference given to Customer and Canary
        /// </summary>
        /// <param name="customerId">customer id</param>
        /// <param name="edition">customers edition (if known). If empty, it'll be discovered</param>
        /// <returns></returns>
        public Dictionary<string, CustomerFeatureDetails> GetFeatureEnabledDetailsForCustomer(
            string customerId, string edition = null)
        {
            // This is the synchronous twin of GetFeatureEnabledDetailsForCustomerAsync. It uses
            // the same null-only edition discovery and the same lower-casing of the customer id.
            string edit = edition ?? GetEdition(customerId);
            CustomerNonMergedFeatures nonMergedFeatures =
                GetNonMergedFeatures(customerId.ToLowerInvariant(), edit, "*");

            return GetFeatureEnabledDetails(nonMergedFeatures);
        }

        private Dictionary<string, CustomerFeatureDetails> GetFeatureEnabledDetails(CustomerNonMergedFeatures nonMergedFeatures)
        {
            if (nonMergedFeatures == null)
            {
                return null;
            }

            //Get the effective merged features, i.e. from the non-customer features
            //With preference to edition features
            Dictionary<string, Dictionary<string, string>> effectiveFeatures =
                        EffectiveFeatureMerge(
                            new List<Dictionary<string, Dictionary<string, string>>>
                            {
                                nonMergedFeatures.ControlPlaneFeatures,
                                nonMergedFeatures.EditionFeatures
                            });

            Dictionary<string, CustomerFeatureDetails> result = new Dictionary<string, CustomerFeatureDetails>();

            if (effectiveFeatures != null)
            {
                // For the effective features (merged of both control-plane and edition)
                // Set the CanaryEnabled property value. These values can come from control plane
                // or edition
                foreach (KeyValuePair<string, Dictionary<string, string>> feature in effectiveFeatures)
                {
                    bool? enabled = GetBoolValueFromDict(feature.Value, EnabledKeyName);

                    result[feature.Key] =
                        new CustomerFeatureDetails
                        {
                            EnabledDetails = new CustomerFeatureEnabledDetails
                            {
                                CanaryEnabled = enabled
                            },
                            Properties = feature.Value.Where(kv => kv.Key != EnabledKeyName).ToDictionary(x => x.Key, x => x.Value)
                        };
                }
            }

            // Without customer features, the result holds only the defaults, each with a null
            // CustomerOverride.
            if (nonMergedFeatures.CustomerFeatures == null)
            {
                return result;
            }

            // For the customer, set the ovverride customer values, but there might not
            // be already entry for that feature as some features might not yet be 
            // present in Control plane and edition
            foreach (KeyValuePair<string, Dictionary<string, string>> feature in nonMergedFeatures.CustomerFeatures)
            {
                bool? enabled = GetBoolValueFromDict(feature.Value, EnabledKeyName);

                Dictionary<string, string> propsExceptEnabled = feature.Value.Where(kv => kv.Key != EnabledKeyName).ToDictionary(x => x.Key, x => x.Value);
                // A feature found here already has control-plane or edition values. Only
                // CustomerOverride is set on it, so CanaryEnabled keeps the default it got above.
                if (result.TryGetValue(feature.Key, out CustomerFeatureDetails exListFeatureProps))
                {
                    exListFeatureProps.EnabledDetails.CustomerOverride = enabled;

                    // customer features will have precedence but we want all unique attributes for that feature across all scopes
                    exListFeatureProps.Properties = MergeFeatureProperties(propsExceptEnabled, exListFeatureProps.Properties);
                }
                else
                {
                    // A feature that exists only at customer level gets a CustomerOverride and a
                    // null CanaryEnabled.
                    result[feature.Key] =
                        new CustomerFeatureDetails
                        {
                            EnabledDetails = new CustomerFeatureEnabledDetails
                            {
                                CustomerOverride = enabled
                            },
                            Properties = propsExceptEnabled
                        };
                }
            }
            return result;
        }

        private static Dictionary<string, string> MergeFeatureProperties(
            IDictionary<string, string> highPriorityDict,
            IDictionary<string, string> lowPriorityDict)
        {
            // only adds unique properties from lowPriority dict
            return highPriorityDict.Concat(lowPriorityDict.Where(kvp => !highPriorityDict.ContainsKey(kvp.Key)))
                .ToDictionary(x => x.Key, x => x.Value);
        }

        private static bool? GetBoolValueFromDict(Dictionary<string, string> dict, string key)
        {
            // A missing key and an unparsable value such as "yes" both give null. bool.TryParse
            // accepts "true"/"false" in any letter case and ignores surrounding whitespace.
            if (!dict.TryGetValue(key, out string strVal) || !bool.TryParse(strVal, out bool boolVal))
            {
                return null;
            }

            return boolVal;
        }

        /// <summary>
        /// Gets the merged features only (not customer-level) based on CP, edition and any overrides.
        /// </summary>
        /// <param name="edition">customers edition</param>
        /// <returns>merged feature and property values dictionary</returns>
        public Dictionary<string, Dictionary<string, string>> GetFeaturesForControlPlane(string edition=null)
        {
            // Passing a null customer id leaves only the control-plane and edition levels in the
            // merge.
            return GetMergedFeatures(null, edition, "*");
        }

        // Helper methods
        private Dictionary<string, Dictionary<string, string>> GetMergedFeatures(string customerId, string edition, string feature = "*")
        {
            // This blocks synchronously on the async path. ConfigureAwait(false) only affects
            // continuations inside the awaited task chain; it does not stop a captured
            // synchronization context on the caller's side from being blocked.
            return GetMergedFeaturesAsync(customerId, edition, feature).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        private async Task<Dictionary<string, Dictionary<string, string>>> GetMergedFeaturesAsync(
            string customerId,
            string edition,
            string feature = "*")
        {
            CustomerNonMergedFeatures nonMergedFeatures =
                await GetNonMergedFeaturesAsync(customerId, edition, feature).ConfigureAwait(false);

            if (nonMergedFeatures == null)
            {
                // A null fetch gives an empty case-insensitive dictionary rather than null. This
                // differs from GetFeatureEnabledDetails, which returns null for the same input.
                return new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            }

            // The lists are added in ascending precedence: control plane, then edition, then
            // customer. Null levels are skipped.
            var listOfEntitledFeatures = new List<Dictionary<string, Dictionary<string, string>>>();

            if (nonMergedFeatures.ControlPlaneFeatures != null)
            {
                listOfEntitledFeatures.Add(nonMergedFeatures.ControlPlaneFeatures);
            }
            if (nonMergedFeatures.EditionFeatures != null)
            {
                listOfEntitledFeatures.Add(nonMergedFeatures.EditionFeatures);
            }
            if (nonMergedFeatures.CustomerFeatures != null)
            {
                listOfEntitledFeatures.Add(nonMergedFeatures.CustomerFeatures);
            }

            return EffectiveFeatureMerge(listOfEntitledFeatures);
        }

        private CustomerNonMergedFeatures GetNonMergedFeatures(
           string customerId,
           string edition,
           string feature = "*")
        {
            return GetNonMergedFeaturesAsync(customerId, edition, feature).ConfigureAwait(false).GetAwaiter().GetResult();
        }
    }
}
