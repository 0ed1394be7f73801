namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    
    /// <summary>
    /// Document with every metadata field under its plain name. Explicit names keep the JSON stable
    /// if properties are renamed.
    /// </summary>
    public class DocumentWithFullMetadata
    {
        /// <summary>
        /// Gets or sets the key
        /// </summary>
        [JsonProperty("Key", Order = 0)]
        public string Key { get; set; }

        /// <summary>
        /// Self-link for the document.
        /// </summary>
        [JsonProperty("Self", Order = 1)]
        public string Self { get; set; }

        /// <summary>
        /// Href value to the document.
        /// </summary>
        [JsonProperty("HRef", Order = 2)]
        public string HRef { get; set; }

        /// <summary>
        /// Resource id of the parent under which the resource resides.
        /// </summary>
        [JsonProperty("Parent", Order = 3)]
        public string Parent { get; set; }

        /// <summary>
        /// Document creation timestamp.
        /// </summary>
        [JsonProperty("Created", Order = 4)]
        public DateTime Created { get; set; }

        /// <summary>
        /// Document last modified timestamp.
        /// </summary>
        [JsonProperty("LastModified", Order = 5)]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// The version of the document that has been fetched.  Note that every save operation on the document would result in increasing the version number by one.
        /// </summary>
        [JsonProperty("Version", Order = 6)]
        public long Version { get; set; }

        /// <summary>
        /// ETag value used to determine when the document was updated.
        /// </summary>
        [JsonProperty("ETag", Order = 7)]
        public string ETag { get; set; }

        /// <summary>
        /// Key of the target document pointed to by the link.
        /// </summary>
        [JsonProperty("SymbolicLinkTarget", DefaultValueHandling = DefaultValueHandling.Ignore, Order = 8)]
        public string SymbolicLinkTarget { get; set; }

        /// <summary>
        /// Origin, Provider and ProcessingNode are always written, as null when unset.
        /// </summary>
        [JsonProperty("Origin", Order = 9)]
        public string Origin { get; set; }

        [JsonProperty("Provider", Order = 10)]
        public string Provider { get; set; }

        [JsonProperty("ProcessingNode", Order = 11)]
        public string ProcessingNode { get; set; }

        /// <summary>
        /// Document values stored as a JToken
        /// </summary>
        [JsonProperty("Values", DefaultValueHandling = DefaultValueHandling.Ignore, Order = 12)]
        public JToken Values { get; set; }
    }
}
