/*
 * Reads one customer's feature settings at three levels (control plane, edition and customer) in a
 * single bulk key-value read, and keeps each level separate instead of merging them. It first
 * resolves the customer's control plane and builds four lowercase keys under it. It then fetches
 * all four at once through HkmvClient.BulkGetAsync and fails on an empty response or on any status
 * other than 200 or 404. Finally it passes the responses to helper methods, one per level, and the
 * customer's status must be worked out first because the edition and control-plane helpers take
 * it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;

using Obrotro.RalveVan.Cloud.DataStore.Models;

#pragma warning disable 1591

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
       private async Task<CustomerNonMergedFeatures> GetNonMergedFeaturesAsync(string customerId, string edition, string feature = "*")
        {
            var controlPlaneId = await this.GetControlPlaneIdAsync(customerId).ConfigureAwait(false);

            string cpKey = "controlplanes/" + controlPlaneId + "/features/" + feature;
            string editionKey = $"controlplanes/{controlPlaneId}/editions/{edition}/{feature}";
            string customerFeatureKey = $"controlplanes/{controlPlaneId}/customers/{customerId}/features/{feature}";
            string customerCanaryKey = $"controlplanes/{controlPlaneId}/customers/{customerId}/canary";

            // The same lowercased strings are used for the bulk query and later for lookups in the
            // helpers, so both sides match whatever casing the ids arrive in.
            cpKey = cpKey.ToLowerInvariant();
            editionKey = editionKey.ToLowerInvariant();
            customerFeatureKey = customerFeatureKey.ToLowerInvariant();
            customerCanaryKey = customerCanaryKey.ToLowerInvariant();

            var queryParams = CreateBulkQueryParams(customerId, edition, cpKey, editionKey, customerFeatureKey, customerCanaryKey);

            object bulkGetResult = await this.HkmvClient.BulkGetAsync(queryParams).ConfigureAwait(false);

            // If the call returns null, the conditional access yields null and the check below
            // throws.
            dynamic bulkQueryParamResponses = ((dynamic)bulkGetResult)?.ToObject<List<BulkQueryParamsResponse>>();

            if ((bulkQueryParamResponses == null) || (bulkQueryParamResponses.Count == 0))
            {
                throw new Exception("DataStore.Client.GetNonMergedFeatures: HTTP REST BulkGet Call returned an invalid response");
            }

            for (int idx = 0; idx < bulkQueryParamResponses.Count; idx++)
            {
                // A 404 is skipped, so a missing key at any level does not fail the call; the
                // first other non-200 status throws and names its key.
                if (bulkQueryParamResponses[idx].HttpStatusCode != 200)
                {
                    // Not found is all right
                    if (bulkQueryParamResponses[idx].HttpStatusCode == 404)
                    {
                        continue;
                    }

                    string msg = "DataStore.Client.GetNonMergedFeatures: HTTP REST Call for key {0} failed with StatusCode:{1}";
                    throw new Exception(string.Format(msg,
                        bulkQueryParamResponses[idx].Key,
                        bulkQueryParamResponses[idx].HttpStatusCode));
                }
            }

            // When customerId or edition is empty, these defaults are returned: a Default status
            // and empty case-insensitive dictionaries.
            Status status = Status.Default;
            Dictionary<string, Dictionary<string, string>> customerFeatures = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            Dictionary<string, Dictionary<string, string>> editionFeatures = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
            dynamic controlPlaneFeatures;

            // CustomerId could be empty.
            if (!string.IsNullOrEmpty(customerId))
            {
                status = CustomerOption(bulkQueryParamResponses, customerCanaryKey);
                customerFeatures = CustomerFeatures(bulkQueryParamResponses, customerFeatureKey, feature);
            }

            if (!string.IsNullOrEmpty(edition))
            {
                editionFeatures = CanaryFeatures(bulkQueryParamResponses, editionKey, customerId, status, feature);
            }

            // Control-plane features are read every time, even when both customerId and edition
            // are empty.
            controlPlaneFeatures = CanaryFeatures(bulkQueryParamResponses, cpKey, customerId, status, feature);

            return new CustomerNonMergedFeatures()
            {
                ControlPlaneFeatures = controlPlaneFeatures,
                EditionFeatures = editionFeatures,
                CustomerFeatures = customerFeatures,
            };
        }
    }
}
