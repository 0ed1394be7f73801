/*
 * Reports a service's version and deployment details, with one health flag per data store, kept
 * sorted by store name.
 */
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public sealed class ServiceHealth
    {
        public string ServiceVersion { get; set; }
        public string DeploymentId { get; set; }
        public string DeploymentSettingUri { get; set; }
        public SortedDictionary<string, bool> DataStoreHealth { get; set; }
    }
}
