#nullable enable

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json.Linq;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// The Client Library for the DataStore Service, which deals with the persistence of configuration and provisioning settings
    /// for Workstacks, Control Planes and Control Zones.
    /// Gets the effective setting at the most specific node.
    /// Example:
    /// if value is present at user, site and control zone if will return the value at the user level.
    /// It will fetch and apply the logic which is required by E3.
    /// </summary>
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Merges the features list into one dictionary.
        /// Used to merge the default template + canary settings
        /// </summary>
        /// <param name="featuresList">List of dictionaries that need to be merged</param>
        /// <returns>The merged results dictionary.</returns>
        private static Dictionary<string, Dictionary<string, string>> EffectiveFeatureMerge(List<Dictionary<string, Dictionary<string, string>>?>? featuresList)
        {
            var effectiveFeatures = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            if (featuresList == null)
            {
                return effectiveFeatures;
            }
            foreach (var features in featuresList)
            {
                // Null entries are skipped, so a missing source layer does not stop the others
                // from merging.
                if (features is null) continue;
                foreach (KeyValuePair<string, Dictionary<string, string>> feature in features) // feature is top key for value type
                {
                    MergeFeatureSettings(effectiveFeatures, feature.Value, feature.Key);
                }
            }
            return effectiveFeatures;
        }

        /// <summary>
        /// Merges the results from the query to the effectiveFeatures dictionary
        /// </summary>
        /// <param name="features">The dictionary to which we will merge to</param>
        /// <param name="featureSettings">The feature settings.</param>
        /// <param name="feature">The feature to which the settings have to be merged</param>
        private static void MergeFeatureSettings(IDictionary<string, Dictionary<string, string>> features, Dictionary<string, string> featureSettings, string feature)
        {
            // When a feature already exists, later settings overwrite earlier ones key by key, and
            // keys found only in the earlier source are kept. Because of this, list order decides
            // precedence, and the last entry wins.
            if (features.ContainsKey(feature))
            {
                foreach (KeyValuePair<string, string> featureSetting in featureSettings) 
                {
                    if (features[feature].ContainsKey(featureSetting.Key))
                    {
                        features[feature][featureSetting.Key] = featureSetting.Value;
                    }
                    else
                    {
                        features[feature].Add(featureSetting.Key, featureSetting.Value);
                    }
                }
            }
            else
            {
                // The incoming dictionary is stored by reference, not copied. A later merge of the
                // same feature therefore modifies that original dictionary in place.
                features.Add(feature, featureSettings);
            }
        }

        /// <summary>
        /// Create the bulk query parameters list which has all the queries we need to run to populate the canary request
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="edition"></param>
        /// <param name="cpkey"></param>
        /// <param name="editionkey"></param>
        /// <param name="customerFeaturekey"></param>
        /// <param name="customerCanaryKey"></param>
        /// <returns>The list of queries we need to run in bulk</returns>
        private static List<BulkQueryParams> CreateBulkQueryParams(string customerId, string edition, string cpkey, string editionkey, string customerFeaturekey, string customerCanaryKey)
        {
            // The control plane template always comes first, so edition and customer overrides
            // added after it take precedence when the list is merged in order.
            var bulkQueryParams = new List<BulkQueryParams>
            {
                new BulkQueryParams { Key = cpkey, Depth = 1 } // Control plane's feature template with default settings
            };
            if (!string.IsNullOrEmpty(edition))
            {
                bulkQueryParams.Add(new BulkQueryParams { Key = editionkey, Depth = 1 }); // Edition's feature template with override settings
            }

            if (!string.IsNullOrEmpty(customerId))
            {
                // Depth 0 is used for the customer entries, while the templates use depth 1.
                bulkQueryParams.Add(new BulkQueryParams { Key = customerFeaturekey, Depth = 0 }); // Customer's feature template overrides
                bulkQueryParams.Add(new BulkQueryParams { Key = customerCanaryKey, Depth = 0 }); // Customer's level at which they are fetching features
            }

            return bulkQueryParams;
        }

        /// <summary>
        /// Customer opts only into Internal, Preview, Testing or GA option. This function returns
        /// which option the customer has opted into.
        /// If the customer has not opted into anything, return Status.Default.
        /// </summary>
        /// <param name="results"></param>
        /// <param name="canaryOptionKey"></param>
        /// <returns>Status value for customer option</returns>
        private static Status CustomerOption(IEnumerable<BulkQueryParamsResponse> results, string canaryOptionKey)
        {
            foreach (var result in results)
            {
                HierarchicalKeyMultiValue? hkmv = result.Result;
                if (hkmv is null) continue;
                if (hkmv.Key.Equals(canaryOptionKey, StringComparison.OrdinalIgnoreCase))
                {
                    var dict = hkmv.Values?.ToObject<Dictionary<string, string>>();
                    // An option value that is not a key of OptionDict is treated the same as
                    // having no option, and the result falls through to Default.
                    if (dict is not null && dict.ContainsKey(OptionKeyName) && OptionDict.ContainsKey(dict[OptionKeyName]))
                    {
                        return OptionDict[dict[OptionKeyName]];
                    }
                }
            }
            return Status.Default;
        }

        /// <summary>
        /// Gets the Features from the query result
        /// </summary>
        /// <param name="result">The result object</param>
        /// <param name="featureName">the name of the feature to get</param>
        /// <returns>The list of features</returns>
        private static IEnumerable<HierarchicalKeyMultiValue> GetFeaturesFromResult(HierarchicalKeyMultiValue result, string featureName)
        {
            // When the result's own name matches the requested feature, the query hit that single
            // feature node, so it is wrapped as a one-element list. Otherwise the result is a
            // parent, and its children are the features.
            if (!result.Self.Equals(featureName, StringComparison.OrdinalIgnoreCase))
            {
                return result.Children;
            }
            IList<HierarchicalKeyMultiValue> newfeaturesList = new List<HierarchicalKeyMultiValue>(){result};
            return newfeaturesList;
        }

        /// <summary>
        /// Get the canary features for the customer, returns dictionary containing
        /// feature toggle and configuration overrides
        /// </summary>
        /// <param name="results"></param>
        /// <param name="key"></param>
        /// <param name="customerId"></param>
        /// <param name="customerOption"></param>
        /// <param name="featureName"></param>
        /// <returns>The canary features dictionary</returns>
        private static Dictionary<string, Dictionary<string, string>> CanaryFeatures(IEnumerable<BulkQueryParamsResponse> results, string key, string customerId, Status customerOption, string featureName)
        {
            var canaryFeatures = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var customerResult in results)
            {
                if (customerResult == null) continue;
                if (customerResult.Key.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    if (customerResult.Result == null) continue;

                    foreach (var featureEntity in GetFeaturesFromResult(customerResult.Result, featureName))
                    {                        
                        if(featureEntity.Values != null) 
                        {
                            Dictionary<string, string> canarySettings = IsCanaryOnForFeature(featureEntity, customerId, customerOption);
                            // An empty result means canary was not granted, so the feature's plain
                            // values are used instead. The audit keys are added to whichever
                            // dictionary is chosen here. Add throws if the feature values already
                            // contain these keys, or if two entries share the same Self.
                            if (canarySettings.Count == 0)
                            {
                                canarySettings = featureEntity.Values?.ToObject<Dictionary<string, string>>();
                            }                             
                            // The "u" format writes universal sortable date-time text, so the
                            // timestamps do not depend on culture.
                            canarySettings.Add("__lastModified", featureEntity.LastModified.ToString("u"));
                            canarySettings.Add("__created", featureEntity.Created.ToString("u"));
                            canaryFeatures.Add(featureEntity.Self, canarySettings);
                        }                        
                    }
                }
            }
            return canaryFeatures;
        }

        /// <summary>
        /// Returns features
        /// Maps query response to dictionary format
        /// </summary>
        /// <param name="results"></param>
        /// <param name="key"></param>
        /// <param name="featureName"></param>
        /// <returns>Control Plane's template for AllFeatures mode</returns>
        private static Dictionary<string, Dictionary<string, string>> CustomerFeatures(IEnumerable<BulkQueryParamsResponse> results, string key, string featureName)
        {
            var customerFeatures = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var customerResult in results)
            {
                if (customerResult == null) continue;

                if (customerResult.Key.Equals(key, StringComparison.OrdinalIgnoreCase))
                {
                    if (customerResult.Result == null) continue;
                    // Only the first result with a matching key is used; any later results with
                    // the same key are ignored.
                    return HkmvToDictFeatures(GetFeaturesFromResult(customerResult.Result, featureName));                    
                }
            }
            return customerFeatures;
        }

        /// <summary>
        /// This function converts <IEnumerable<HierarchicalKeyMultiValue>> to <Dictionary<string, Dictionary<string, string>>>
        /// This function is used to get the Toggles List in CustomerAllFeaturesEnabled mode
        /// </summary>
        /// <param name="hkmvList"></param>
        /// <returns>Dictionary of features Dictionary[featureName => featureObject]</returns>
        private static Dictionary<string, Dictionary<string, string>> HkmvToDictFeatures(IEnumerable<HierarchicalKeyMultiValue> hkmvList)
        {
            var features = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            foreach (var feature in hkmvList)
            {
                if (feature.Values != null)
                {
                    Dictionary<string, string> featureValues = feature.Values?.ToObject<Dictionary<string, string>>();
                    // Every feature returned here carries an Enabled key, defaulting to "False",
                    // so callers can read it without checking.
                    if (!featureValues.ContainsKey("Enabled")) featureValues.Add("Enabled", false.ToString());
                    features.Add(feature.Self, featureValues);
                }
            }
            return features;
        }

        /// <summary>
        /// Determines whether the customer has opted into the particular feature. If so returns the settings for the feature if present else considers it as true
        /// if the customer option is not default and the feature has a stage set and the customeroption is equal to or higher than the value..
        /// In all other cases returns empty dictionary.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="customerId">The customer id.</param>
        /// <param name="customerOption">Option the customer has opted into</param>
        /// <returns>Canary settings else empty dictionary</returns>
        private static Dictionary<string, string> IsCanaryOnForFeature(HierarchicalKeyMultiValue feature, string customerId, Status customerOption)
        {
            string featureName = feature.Self;
            var settings = new Dictionary<string, string>();
            // With no customer id there is no channel to compare and no hash to take, so canary
            // never applies.
            if (string.IsNullOrEmpty(customerId))
            {
                return settings;
            }
            // Each canary child is evaluated in order, and the first one that grants access
            // returns its settings. If none grants access, the result is an empty dictionary, and
            // the caller treats that as "no canary" and falls back to the feature's own values.
            foreach (var child in feature.Children)
            {
                if (!child.Self.Contains(CanaryKeyName)) continue;
                var featureCanaryCoding = child.Values?.ToObject<Dictionary<string, object>>();
                // The first child whose name contains the canary key decides the outcome. If it
                // has neither a stage nor a percentage, the loop stops here and returns empty
                // settings without looking at later canary children.
                if (featureCanaryCoding == null || (!featureCanaryCoding.ContainsKey(StageKeyName) && !featureCanaryCoding.ContainsKey(PercentageKeyName)))
                    return settings;

                string stage = "testing";
                int rolloutPercentageMax = 0;

                if (featureCanaryCoding.ContainsKey(StageKeyName))
                {
                    stage = featureCanaryCoding[StageKeyName].ToString();
                }
                // If customer option(e.g. internal) has higher precedence then feature precedence then return setting. which means defined feature is valid. (testing < internal < preview < ga)
                if (OptionDict[stage] > customerOption) return ExtractCanarySettings(featureCanaryCoding);

                if (featureCanaryCoding.ContainsKey(PercentageKeyName))
                {
                    rolloutPercentageMax = int.Parse(featureCanaryCoding[PercentageKeyName].ToString(), CultureInfo.InvariantCulture);
                }

                int customerMapPercentageToFeature = GetHashScore(customerId, featureName);
                // The percentage check applies only when the customer's channel equals the
                // feature's stage. A customer whose score is below the rollout maximum gets the
                // settings. A missing percentage leaves the maximum at 0, so no customer
                // qualifies.
                if (OptionDict[stage] == customerOption && (customerMapPercentageToFeature < rolloutPercentageMax)) return ExtractCanarySettings(featureCanaryCoding);
            }

            return settings;
        }

        /// <summary>
        /// Extracts the canary settings.
        /// </summary>
        /// <param name="featureObj">The feature object.</param>
        /// <returns>The feature settings</returns>
        private static Dictionary<string, string> ExtractCanarySettings(Dictionary<string, object> featureObj)
        {
            Dictionary<string, string> featureSettings = new Dictionary<string, string>();
            // A granted canary with no settings still produces an explicit Enabled entry of
            // "False" rather than an empty dictionary. An empty dictionary would make the caller
            // treat the canary as not granted.
            if (!featureObj.ContainsKey(SettingsKeyName) || featureObj[SettingsKeyName] == null)
            {
                featureSettings.Add("Enabled", false.ToString());
                return featureSettings;
            }
            else
            {
                // The value under the settings key is expected to be a JToken, since the
                // dictionary came from JToken.ToObject. Any other runtime type makes this cast
                // throw.
                featureSettings = ((JToken)featureObj[SettingsKeyName]).ToObject<Dictionary<string, string>>();
                if(!featureSettings.ContainsKey("Enabled")) featureSettings.Add("Enabled", false.ToString());
                return featureSettings;
            }
        }

        /// <summary>
        /// Takes the customerid and feature name and using the Sha1 hash maps it to a score between 0 and 100
        /// This will always return the same number for a particular (customerid,feature) pair
        /// </summary>
        /// <param name="customerId"></param>
        /// <param name="featureName"></param>
        /// <returns>Score between 0 and 100</returns>
        private static int GetHashScore(string customerId, string featureName)
        {
            // Only when both the customer id and the feature name are empty does this return 100.
            // That score is above any score the hash can produce, so it would only fall inside a
            // rollout whose maximum is above 100.
            if (string.IsNullOrEmpty(customerId) && string.IsNullOrEmpty(featureName)) return 100;
            using (var sha = System.Security.Cryptography.SHA1.Create())
            {
                // Customer id and feature name are joined with no separator, so each customer
                // lands at a fixed but different position in every feature's rollout. The same
                // pair always yields the same score, which keeps a customer in or out of a rollout
                // across calls.
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(customerId + featureName));

                var hashScore = new StringBuilder(hash.Length * 2);
                foreach (byte b in hash)
                {
                    hashScore.Append(b.ToString("x2", CultureInfo.InvariantCulture));
                }
                var startIndex = hashScore.ToString().Length - 20;
                // Only the last 20 hex digits are used, and of those only the first 10 are parsed,
                // which is 40 bits of the hash. That always fits in a long, and taking modulo 100
                // gives a score from 0 to 99. For example, a parsed value of 1234567 % 100 gives
                // 23.
                return Convert.ToInt32(long.Parse($"{hashScore.ToString().Substring(startIndex, 10)}", System.Globalization.NumberStyles.HexNumber, CultureInfo.InvariantCulture) % 100);
            }
        }

        /// <summary>
        /// Sets canary option for customer.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public Dictionary<string, string> SetCanaryOptionForCustomer(string customerId, Status status)
        {
            // A status with no matching entry in OptionDict is stored as the option string that
            // maps to Default. If several options map to the same status, whichever is enumerated
            // first is stored.
            var option = OptionDict.FirstOrDefault(x => x.Value.Equals(status)).Key ?? OptionDict.FirstOrDefault(x => x.Value.Equals(Status.Default)).Key;
            var data = new Dictionary<string, string>
            {
                { OptionKeyName, option }
            };

            var patchdata = new PatchValueAndConditionsParams { Values = JToken.FromObject(data), Conditions = null };
            var canary = HkmvClient.PatchAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/canary", patchdata, MergeArrayHandling.Merge).ConfigureAwait(false).GetAwaiter().GetResult();
            // A null patch result falls back to a full set, so the option is created when patching
            // yields nothing.
            if (canary is null)
            {
                canary = HkmvClient.SetAsync($"controlplanes/{GetControlPlaneId(customerId)}/customers/{customerId}/canary", data).ConfigureAwait(false).GetAwaiter().GetResult();
            }
            // The result is null when the set also returns nothing.
            return canary?.Values.ToObject<Dictionary<string, string>>();
        }

        /// <summary>
        /// Gets canary option of the customer.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="controlPlaneId">The control plane id. If the control plane id is not known it can be fetched from the availabilityzonemanagement/getControlPlaneId API. For performance reasons can be set to null</param>
        /// <returns>dictionary with key 'option' and value flag level</returns>
        public Dictionary<string, string> GetCanaryOptionForCustomer(string customerId, string? controlPlaneId = null)
        {
            // Passing a control plane id skips the lookup; otherwise it is resolved from the
            // customer id.
            var id = controlPlaneId ?? GetControlPlaneId(customerId);
            var controlPlaneSubPath = $"controlplanes/{id}/customers/{customerId}/canary";
            var canary = HkmvClient.GetAsync(controlPlaneSubPath).ConfigureAwait(false).GetAwaiter().GetResult();
            return canary?.Values.ToObject<Dictionary<string, string>>();
        }

        #region async

        /// <summary>
        /// Sets canary option for customer.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <param name="status">The status.</param>
        /// <returns></returns>
        public async Task<Dictionary<string, string>> SetCanaryOptionForCustomerAsync(string customerId, Status status)
        {
            var option = OptionDict.FirstOrDefault(x => x.Value.Equals(status)).Key ?? OptionDict.FirstOrDefault(x => x.Value.Equals(Status.Default)).Key;
            var data = new Dictionary<string, string>
            {
                { OptionKeyName, option }
            };

            var patchdata = new PatchValueAndConditionsParams { Values = JToken.FromObject(data), Conditions = null };
            var canary = await HkmvClient.PatchAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/canary", patchdata, MergeArrayHandling.Merge).ConfigureAwait(false);
            if (canary is null)
            {
                // The control plane id is resolved a second time here instead of reusing the value
                // from the patch call.
                canary = await HkmvClient.SetAsync($"controlplanes/{await GetControlPlaneIdAsync(customerId).ConfigureAwait(false)}/customers/{customerId}/canary", data).ConfigureAwait(false);
            }
            return canary?.Values.ToObject<Dictionary<string, string>>();
        }

        #endregion
    }
}
