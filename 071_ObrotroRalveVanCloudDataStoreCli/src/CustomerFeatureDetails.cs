/*
 * Data holder pairing a feature's enabled flags with its string-keyed property dictionary.
 */
using System.Collections.Generic;

namespace Obrotro.RalveVan.Cloud.DataStore.Client
{
    public sealed class CustomerFeatureDetails
    {
        public CustomerFeatureEnabledDetails EnabledDetails { get; set; }
        public Dictionary<string, string> Properties { get; set; }
    }
}
