using Obrotro.RalveVan.Cloud.DataStore.Models;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Security.Cryptography.X509Certificates;
using System.Threading.Tasks;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// Client for the datastore.
    /// </summary>
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Get a list of all control plane names.
        /// </summary>
        /// <param name="limit">The number of entities to return.</param>
        /// <returns>List of control plane IDs.</returns>
        public async Task<IList<string>> EnumerateControlPlanesAsync(int limit = 1000)
        {
            List<string> controlplanes = new List<string>();

            var doc = await HkmvClient.EnumerateAsync("controlplanes", limit).ConfigureAwait(false);

            // Null-conditional calls let a missing or null enumeration result produce an empty
            // list rather than an exception.
            dynamic document = doc?.ToObject<HierarchicalKeyMultiValue>();

            if (document?.Children != null)
            {
                foreach (dynamic child in document.Children)
                {
                    // Entries that carry a symbolic link target are skipped, so a control plane
                    // reached through a link is listed once under its real name rather than again
                    // under each alias.
                    if (string.IsNullOrEmpty(child.SymbolicLinkTarget))
                    {
                        // Only the entry's own name is kept, not its document, so callers get bare
                        // control plane names.
                        controlplanes.Add(child.Self);
                    }
                }
            }

            return controlplanes;
        }


        /// <summary>
        /// Get a customer document.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>Customer document.</returns>
        public async Task<HierarchicalKeyMultiValue> GetCustomerAsync(string customerId)
        {
            HierarchicalKeyMultiValueClient hkmv = HkmvClient;

            var cp = await GetControlPlaneIdAsync(customerId).ConfigureAwait(false);
            // The customer document is looked up under the control plane that owns the customer,
            // so the control plane lookup has to finish before this read can build its path.
            return await hkmv.GetAsync<HierarchicalKeyMultiValue>($"controlplanes/{cp}/customers/{customerId}").ConfigureAwait(false);
        }


        /// <summary>
        /// Get a customer document.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>Customer document.</returns>
        public HierarchicalKeyMultiValue GetCustomer(string customerId)
        {
            // Blocks the calling thread until the async lookup completes; ConfigureAwait(false)
            // keeps the continuation off the captured context.
            return GetCustomerAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }


        /// <summary>
        /// Get all customers.
        /// </summary>
        /// <param name="limit">The number of entities to return.</param>
        /// <param name="depth">The maximum depth of nested documents to return.</param>
        /// <returns>A list of all customers.</returns>
        public async Task<List<HierarchicalKeyMultiValue>> GetAllCustomersAsync(int limit = 1000, int depth = 2)
        {
            List<HierarchicalKeyMultiValue> customers = new List<HierarchicalKeyMultiValue>();

            HierarchicalKeyMultiValueClient hkmv = HkmvClient;

            // The control plane is resolved with no customer here, so every customer listed comes
            // from that one control plane.
            var cp = await GetControlPlaneIdAsync().ConfigureAwait(false);
            // The trailing slash lists the children beneath the customers key, and depth bounds
            // how far nested documents are expanded for each customer.
            var doc = await hkmv.EnumerateAsync($"controlplanes/{cp}/customers/", limit, depth: depth).ConfigureAwait(false);

            dynamic document = doc?.ToObject<HierarchicalKeyMultiValue>();

            if (document?.Children != null)
            {
                foreach (dynamic child in document.Children)
                {
                    // Linked entries are dropped so a customer that also appears under an alias is
                    // returned only once.
                    if (string.IsNullOrEmpty(child.SymbolicLinkTarget))
                    {
                        // The child is added as it stands, with nested documents down to the
                        // requested depth, rather than by name as the control plane listing does.
                        customers.Add(child);
                    }
                }
            }

            return customers;
        }


        /// <summary>
        /// Get all customers.
        /// </summary>
        /// <param name="limit">The number of entities to return.</param>
        /// <returns>A list of all customers.</returns>
        public List<HierarchicalKeyMultiValue> GetAllCustomers(int limit = 1000)
        {
            // Depth is not passed through, so this synchronous form always uses the async default
            // of 2.
            return GetAllCustomersAsync(limit).ConfigureAwait(false).GetAwaiter().GetResult();
        }


        /// <summary>
        /// Get the customer soak test result document.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>Soak test results document.</returns>
        public Task<HierarchicalKeyMultiValue> GetSoakTestResultsAsync(string customerId)
        {
            // Soak test results are read from a services path, not under a control plane, so no
            // control plane lookup happens first.
            return HkmvClient.GetAsync<HierarchicalKeyMultiValue>($"services/soaktest/{customerId}", 1);
        }


        /// <summary>
        /// Get the customer soak test result document.
        /// </summary>
        /// <param name="customerId">The customer id.</param>
        /// <returns>Soak test results document.</returns>
        public HierarchicalKeyMultiValue GetSoakTestResults(string customerId)
        {
            return GetSoakTestResultsAsync(customerId).ConfigureAwait(false).GetAwaiter().GetResult();
        }


        /// <summary>
        /// Get the service bus connection string from datastore.
        /// </summary>
        /// <returns>The service bus connection string.</returns>
        public string GetServiceBusConnectionString()
        {
            var sb = HkmvClient.GetServiceBusConnection();
            // Yields null when the connection lookup returns nothing, rather than throwing.
            return sb?["connectionString"];
        }


        /// <summary>
        /// Ping the data store.
        /// </summary>
        /// <returns>The response of the server.</returns>
        public string Ping()
        {
            return HkmvClient.Ping();
        }


        /// <summary>
        /// Get the vpc values from datastore.
        /// </summary>
        /// <returns>Dictionary of vpc values.</returns>
        public Task<Dictionary<string, string>> GetVpcAsync()
        {
            // Unlike the other control plane value readers, vpc values are requested with a depth
            // of 2.
            return GetControlPlaneValuesAsync("vpc", 2);
        }


        /// <summary>
        /// Get the amazon values from datastore.
        /// </summary>
        /// <returns>Dictionary of amazon values.</returns>
        public Task<Dictionary<string, string>> GetAmazonAsync()
        {
            return GetControlPlaneValuesAsync("amazon", 1);
        }


        /// <summary>
        /// Get the ad values from datastore.
        /// </summary>
        /// <returns>Dictionary of AD values.</returns>
        public Task<Dictionary<string, string>> GetAdAsync()
        {
            return GetControlPlaneValuesAsync("ad", 1);
        }


        /// <summary>
        /// Get the netscaler values from datastore.
        /// </summary>
        /// <returns>Dictionary of netscaler values.</returns>
        public Task<Dictionary<string, string>> GetNetScalerAsync()
        {
            return GetControlPlaneValuesAsync("netscaler", 1);
        }


        /// <summary>
        /// Get the bastion values from datastore.
        /// </summary>
        /// <returns>Dictionary of bastion values.</returns>
        public Task<Dictionary<string, string>> GetBastionAsync()
        {
            return GetControlPlaneValuesAsync("bastion", 1);
        }


        /// <summary>
        /// Gets all the databases
        /// </summary>
        /// <returns>The document with the global values</returns>
        public Task<hkmv> GetDatabasesAsync()
        {
            return GetKeyValueAsync("databases", 2);
        }


        /// <summary>
        /// Gets the database assigned to a customer
        /// </summary>
        /// <param name="customerId">The customerid</param>
        /// <returns>The document with the values</returns>
        public Task<hkmv> GetDatabaseForCustomerAsync(string customerId)
        {
            // The path is relative to the key value root and names the customer directly, with no
            // control plane segment as in the customer document read.
            return GetKeyValueAsync($"customers/{customerId}/primarydb", 2);
        }


        /// <summary>
        /// Gets the monitor database assigned to a customer
        /// </summary>
        /// <param name="customerId">The customerid</param>
        /// <returns>The document with the values</returns>
        public Task<hkmv> GetMonitorDatabaseForCustomerAsync(string customerId)
        {
            return GetKeyValueAsync($"customers/{customerId}/monitordb", 2);
        }


        /// <summary>
        /// Get the credentials for a database
        /// </summary>
        /// <param name="dbname">The database name</param>
        /// <returns>The document with the values</returns>
        public Task<Dictionary<string, string>> GetDatabaseCredentialsAsync(string dbname)
        {
            // Returns only the credentials child of the named database, as a flat string map.
            return this.GetKeyValueAsync<Dictionary<string, string>>($"databases/{dbname}/credentials");
        }


        /// <summary>
        /// Get the credentials for a customer's database
        /// </summary>
        /// <param name="customerId">The customerid</param>
        /// <returns>The document with the values</returns>
        public Task<Dictionary<string, string>> GetDatabaseCredentialsForCustomerAsync(string customerId)
        {
            // Reads the credentials of the customer's primary database, so the monitor database's
            // credentials are not returned here.
            return this.GetKeyValueAsync<Dictionary<string, string>>($"customers/{customerId}/primarydb/credentials");
        }


        /// <summary>
        /// Gets the values used by the resource provider
        /// </summary>
        /// <returns>The document with the global values</returns>
        public Task<Dictionary<string, object>> GetResourceProviderAsync()
        {
            return GetServiceValuesAsync("resourceprovider", 1);
        }
    }
}
