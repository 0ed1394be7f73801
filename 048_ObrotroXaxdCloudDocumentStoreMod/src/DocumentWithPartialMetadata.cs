namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Compact form whose metadata names are wrapped in double underscores, keeping them apart from
    /// user value names.
    /// </summary>
    public sealed class DocumentWithPartialMetadata
    {
        /// <summary>
        /// The version of the document that has been fetched.
        /// </summary>
        [JsonProperty("__version__", Order = 0)]
        public long Version { get; set; }

        /// <summary>
        /// Document creation timestamp.
        /// </summary>
        [JsonProperty("__created__", Order = 1)]
        public DateTime Created { get; set; }

        /// <summary>
        /// Document last modified timestamp.
        /// </summary>
        [JsonProperty("__lastmodified__", Order = 2)]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// Key of the target document pointed to by the link.
        /// </summary>
        [JsonProperty("__symbolic_link_target__", DefaultValueHandling = DefaultValueHandling.Ignore, Order = 3)]
        public string SymbolicLinkTarget { get; set; }

        /// <summary>
        /// Document values stored as a JToken
        /// </summary>
        [JsonProperty("__values__", DefaultValueHandling = DefaultValueHandling.Ignore, Order = 3)]
        public JToken Values { get; set; }
    }   
}
