using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Obrotro.Xaxd.Exceptions.Common;
using Obrotro.RalveVan.Cloud.DataStore.Models;
using Newtonsoft.Json;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    /// <summary>
    /// Interface implementation of IDatastoreClient
    /// </summary>
    public sealed partial class DataStoreClient : IDataStoreClient
    {
        /// <summary>
        /// Gets database monitor service cofiguration data.
        /// </summary>
        /// <returns>Returns database monitor service cofiguration data.</returns>
        public async Task<string> GetDatabaseMonitorServiceConfigAsync()
        {
            var key = $"services/dbmonitoringservice/config";
            var data = await HkmvClient.GetAsync(key, 100, 0, 0).ConfigureAwait(false);
            // The response is read dynamically, so a null response leaves values null instead of
            // throwing, and the lookup below then returns empty text.
            dynamic values = ((dynamic)data)?.Values.ToObject<Dictionary<string, string>>();
            // Callers always get a string here: empty when there is no data or no "config" entry,
            // otherwise that entry's value.
            return values == null || !values.ContainsKey("config") ? string.Empty : (string)values["config"];
        }

        /// <summary>
        /// Gets control plane configuration data for the given key
        /// </summary>
        /// <param name="key">Hkmv id to fetch data for</param>
        /// <param name="depth">Hierarchial depth to fetch the data</param>
        /// <returns>Returns control plane data for the given key at the given depth.</returns>
        private async Task<Dictionary<string, string>> GetControlPlaneValuesAsync(string key, int depth)
        {
            Dictionary<string, string> data = new Dictionary<string, string>();
            // The control plane id is looked up again on every call, and the key is placed under
            // controlplanes/{id}/ before enumerating to the requested depth.
            var idHkmValues = await HkmvClient.EnumerateAsync($"controlplanes/{await GetControlPlaneIdAsync(null).ConfigureAwait(false)}/{key}", 100, 0, depth).ConfigureAwait(false);
            // A null enumeration result returns the empty dictionary created above.
            if (idHkmValues != null)
            {
                data = ((dynamic)idHkmValues)?.Values?.ToObject<Dictionary<string, string>>();
            }

            return data;
        }

        /// <summary>
        /// Gets control plane service data for the given key
        /// </summary>
        /// <param name="service">Service data to be retrieved</param>
        /// <param name="depth">Hierarchial depth to fetch the data</param>
        /// <returns>Returns control plane data for the given key at the given depth.</returns>
        private async Task<Dictionary<string, object>> GetServiceValuesAsync(string service, int depth)
        {
            Dictionary<string, object> data = new Dictionary<string, object>();
            // Same pattern as the control plane lookup, but rooted at the services/{service} path
            // for the current control plane.
            var idHkmValues = await HkmvClient.EnumerateAsync($"controlplanes/{await GetControlPlaneIdAsync(null).ConfigureAwait(false)}/services/{service}", 100, 0, depth).ConfigureAwait(false);
            if (idHkmValues != null)
            {
                // Values are kept as object so entries are not forced into strings.
                data = ((dynamic)idHkmValues)?.Values?.ToObject<Dictionary<string, object>>();
            }

            return data;
        }
    }
}
