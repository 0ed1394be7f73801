/*
 * Adds a Children list of the same type, so one document can carry a nested tree.
 */
namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System.Collections.Generic;
    using Newtonsoft.Json;
    
    public class HierarchicalKeyMultiValueWithFullMetadata : DocumentWithFullMetadata
    {
        /// <summary>
        /// Omitted from the JSON while the list is null.
        /// </summary>
        [JsonProperty("Children", DefaultValueHandling = DefaultValueHandling.Ignore, Order = 0)]
        public IList<HierarchicalKeyMultiValueWithFullMetadata> Children { get; set; }    
    }
}
