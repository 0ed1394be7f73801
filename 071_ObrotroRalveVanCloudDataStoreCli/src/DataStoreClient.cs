/*
 * Wraps two inner clients, a hierarchical key/multi-value client and an ACL client, and every
 * constructor builds both from the same service address, control plane id, profile or credentials
 * and logger. The serializer is pushed to both clients, while the timeout, customer id and control
 * plane id are applied to or read from the key/value client only. Customer listings first resolve
 * the control plane id, then either enumerate the children of "controlplanes/{id}/customers" or
 * read each customer's provisioning record by wildcard key and filter it on its state value.
 * Synchronous methods block on their async counterparts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Obrotro.Xaxd.Authentication.Profiles;
using Obrotro.Xaxd.Authentication.Interfaces;
using Obrotro.Xaxd.Exceptions.Common;
using Obrotro.RalveVan.Cloud.DataStore.Models;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Replacing this client also changes what Serializer returns, because that getter reads
        /// from this client.
        /// </summary>
        public HierarchicalKeyMultiValueClient HkmvClient
        {
            get { return _hkmvClient; }
            set { _hkmvClient = value; }
        }

        public AclClient AclClient
        {
            get { return _aclClient; }
            set { _aclClient = value; }
        }

        /// <summary>
        /// The getter returns null when the key/value client is null; the setter requires both
        /// inner clients to be non-null so that they share one serializer.
        /// </summary>
        public JsonSerializer Serializer
        {
            get { return _hkmvClient?.Serializer; }
            set
            {
                _aclClient.Serializer = value;
                _hkmvClient.Serializer = value;
            }
        }

        private HierarchicalKeyMultiValueClient _hkmvClient;

        private AclClient _aclClient;
        private const string OptionKeyName = "option";
        private const string StageKeyName = "stage";
        private const string PercentageKeyName = "percentage";
        private const string SettingsKeyName = "settings";
        private const string CanaryKeyName = "canary";
        private const string EnabledKeyName = "Enabled";

        private const string FeatureToggleLastModifiedKeyName = "__lastModified";

        private const string FeatureToggleCreatedKeyName = "__created";

        /// <summary>
        /// Passes a null logger, so both inner clients are created without a service address or
        /// control plane id.
        /// </summary>
        public DataStoreClient()
            : this(null)
        {
        }

        private string _edition = string.Empty;

        private PartnerStatus _partnerStatus = PartnerStatus.Unknown;

        public DataStoreClient(ILogInstance logger = null)
        {
            _hkmvClient = new HierarchicalKeyMultiValueClient(logger);
            _aclClient = new AclClient(logger);
        }

        public DataStoreClient(string serviceUri, string controlPlaneId)
            : this(serviceUri, controlPlaneId, null)
        {
        }

        public DataStoreClient(string serviceUri, string controlPlaneId, ILogInstance logger = null)
        {
            _hkmvClient = new HierarchicalKeyMultiValueClient(serviceUri, controlPlaneId, logger);
            _aclClient = new AclClient(serviceUri, controlPlaneId, logger);
        }

        public DataStoreClient(string serviceUri, string controlPlaneId, string profileName, ILogInstance logger = null)
        {
            _hkmvClient = new HierarchicalKeyMultiValueClient(serviceUri, controlPlaneId, profileName, logger);
            _aclClient = new AclClient(serviceUri, controlPlaneId, profileName, logger);
        }

        public DataStoreClient(string serviceUri, string controlPlaneId, ObviNexAuthenticationProfile credentials, ILogInstance logger = null)
        {
            _hkmvClient = new HierarchicalKeyMultiValueClient(serviceUri, controlPlaneId, credentials, logger);
            _aclClient = new AclClient(serviceUri, controlPlaneId, credentials, logger);
        }

        public DataStoreClient(string serviceUri, ObviNexAuthenticationProfile credentials, ILogInstance logger = null)
        {
            _hkmvClient = new HierarchicalKeyMultiValueClient(serviceUri, credentials, logger);
            _aclClient = new AclClient(serviceUri, credentials, logger);
        }

        /// <summary>
        /// Only the key/value client gets the new timeout; the ACL client is not touched.
        /// </summary>
        public void SetTimeout(int requestTimeoutSeconds)
        {
            HkmvClient.SetTimeout(requestTimeoutSeconds);
        }
        public string GetCustomerId()
        {
            return HkmvClient.CustomerId;
        }

        public async Task<string> GetControlPlaneIdAsync(string customerId = null)
        {
            if (customerId == null || HkmvClient.ControlPlaneId != null)
                return HkmvClient.ControlPlaneId;

            return ExtractControlPlane(
                await GetKeyValueWildAsync($"controlplanes/*/customers/{customerId}", 0, 100).ConfigureAwait(false))
                ?? throw new ControlPlaneIdNotInitializedException();
        }

        public string GetControlPlaneId(string customerId = null)
        {
            // Blocks the caller until the async lookup finishes, so any exception from the lookup
            // surfaces here.
            return GetControlPlaneIdAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public IList<string> EnumerateCustomers(int limit = 1000)
        {
            return EnumerateCustomersAsync(limit).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        public async Task<IList<string>> EnumerateCustomersAsync(int limit = 1000)
        {
            List<string> customers = new List<string>();
            // The path uses the stored control plane id, because GetControlPlaneIdAsync(null)
            // never performs the wildcard search.
            dynamic result = await HkmvClient
                .EnumerateAsync("controlplanes/" + (await GetControlPlaneIdAsync(null).ConfigureAwait(continueOnCapturedContext: false)) + "/customers", limit).ConfigureAwait(continueOnCapturedContext: false);
            // A null response or a value without children gives an empty list rather than null.
            dynamic hkmv = (result != null) ? result.ToObject<HierarchicalKeyMultiValue>() : null;
            if (hkmv?.Children != null)
            {
                foreach (dynamic child in hkmv.Children)
                {
                    if (!string.IsNullOrEmpty(child.SymbolicLinkTarget))
                    {
                        continue; // Skip symbolic links.
                    }

                    // Self is the child's own key segment, which is taken as the customer id.
                    customers.Add(child.Self);
                }
            }
            return customers;
        }

        /// <summary>
        /// Enumerates all active customers in the control plane (asynchronously).
        /// </summary>
        /// <param name="limit">Maximum number of customers to enumerate.</param>
        /// <returns>List of active customers.</returns>
        public Task<IList<string>> EnumerateActiveCustomersAsync(int limit = 1000)
        {
            // The state match is case-insensitive, so "active" or "ACTIVE" records also qualify.
            List<string> states = new List<string> { "Active" };
            return EnumerateCustomersByStateAsync(states, stateOperation.include, limit);
        }

        /// <summary>
        /// Enumerates list of customer based on state and requested operation (include/exclude) (asynchronously).
        /// </summary>
        /// <param name="states">List of target customer states</param>
        /// <param name="op">Operation to perform: include/exclude [Default= include]</param>
        /// <param name="limit">Maximum number of customers to enumerate</param>
        /// <param name="includeSymbolicLinks">include symbolic link customers</param>
        /// <returns>List of customers based on the state and operation provided</returns>
        public async Task<IList<string>> EnumerateCustomersByStateAsync(List<string> states, stateOperation op = stateOperation.include, int limit = 1000, bool includeSymbolicLinks = false)
        {
            List<string> customers = new List<string>();
            List<HierarchicalKeyMultiValue> result;

            result = await GetKeyValueWildAsync("controlplanes/" + (await GetControlPlaneIdAsync(null).ConfigureAwait(false)) + "/customers/*/provisioning/ptah", 0, limit).ConfigureAwait(false);
            if (result != null)
            {
                foreach (HierarchicalKeyMultiValue rResult in result)
                {
                    // check symlink condition
                    if (String.IsNullOrEmpty(rResult.SymbolicLinkTarget) || includeSymbolicLinks)
                    {

                        // collect key-values info
                        Dictionary<string, object> values = (rResult.Values == null) ? new Dictionary<string, object>() : rResult.Values.ToObject<Dictionary<string, object>>();

                        // collect state info
                        object cStateObj;
                        // Customers whose record has no "state" value are never returned, whether
                        // the operation is include or exclude.
                        if (values.TryGetValue("state", out cStateObj))
                        {
                            // If op is neither exclude nor include, no customers are added.
                            if (op.Equals(stateOperation.exclude))
                            {
                                // check if the state is not part of the given state
                                if (!states.Any(x => x.Equals((string)cStateObj, StringComparison.OrdinalIgnoreCase)))
                                {
                                    // The customer id sits three segments from the end. For
                                    // "controlplanes/cp1/customers/c42/provisioning/ptah", Length
                                    // is 6 and index 3 yields "c42".
                                    string[] keySplit = rResult.Key.Split('/');
                                    customers.Add(keySplit[keySplit.Length - 3]);
                                }
                            }
                            else if (op.Equals(stateOperation.include))
                            {
                                // check if state is one of the given states
                                if (states.Any(x => x.Equals((string)cStateObj, StringComparison.OrdinalIgnoreCase)))
                                {
                                    // Same extraction as in the exclude branch: the third segment
                                    // from the end is the customer id.
                                    string[] keySplit = rResult.Key.Split('/');
                                    customers.Add(keySplit[keySplit.Length - 3]);
                                }
                            }
                        }
                    }
                }
            }
            return customers;
        }


    }
}
