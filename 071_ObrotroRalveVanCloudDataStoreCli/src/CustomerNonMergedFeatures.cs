/*
 * Holds three separate, unmerged feature sets: control plane, edition and customer. Each maps a
 * string key to its own string-to-string property dictionary.
 */
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed class CustomerNonMergedFeatures
    {
        public Dictionary<string, Dictionary<string, string>> ControlPlaneFeatures { get; set; }
        public Dictionary<string, Dictionary<string, string>> EditionFeatures { get; set; }
        public Dictionary<string, Dictionary<string, string>> CustomerFeatures { get; set; }
    }
}
