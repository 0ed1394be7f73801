namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// A stored secret as returned by the service, including its raw value.
    /// </summary>
    public sealed class DocumentSecret
    {
        /// <summary>
        /// Name of the secret.
        /// </summary>
        [JsonProperty(Order = 0)]
        public string Name { get; set; }

        /// <summary>
        /// Raw secret value
        /// </summary>
        [JsonProperty(Order = 1)]
        public string Value { get; set; }

        /// <summary>
        /// The secret creation timestamp.
        /// </summary>
        [JsonProperty(Order = 2)]
        public DateTime Created { get; set; }

        /// <summary>
        /// The secret last modified timestamp.
        /// </summary>
        [JsonProperty(Order = 3)]
        public DateTime LastModified { get; set; }

        /// <summary>
        /// The secret expiration timestamp.
        /// </summary>
        [JsonProperty(Order = 4)]
        public DateTime? ExpiresAt { get; set; }

        /// <summary>
        /// The version of the secret that has been fetched. Note that every save operation on the secret would result in increasing the version number by one.
        /// </summary>
        [JsonProperty(Order = 5)]
        public long Version { get; set; }

        /// <summary>
        /// ETag for the secret.
        /// </summary>
        [JsonProperty(Order = 6)]
        public string ETag { get; set; }
    }
}
