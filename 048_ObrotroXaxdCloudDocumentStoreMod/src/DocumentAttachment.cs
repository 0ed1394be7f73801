namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Metadata for one file attached to a document; the content itself is not held here.
    /// </summary>
    public sealed class DocumentAttachment
    {
        /// <summary>
        /// Name of the Attachment.
        /// </summary>
        [JsonProperty(Order = 0)]
        public string Name { get; set; }

        /// <summary>
        /// Size of the attachment in bytes.
        /// </summary>
        [JsonProperty(Order = 1)]
        public long Size { get; set; }

        /// <summary>
        /// Last modified date.
        /// </summary>
        [JsonProperty(Order = 2)]
        public DateTimeOffset? LastModified { get; set; }

        /// <summary>
        /// MIME content type for the document.
        /// </summary>
        [JsonProperty(Order = 3)]
        public string ContentType { get; set; }

        /// <summary>
        /// ETag for the attachment.
        /// </summary>
        [JsonProperty(Order = 4)]
        public string ETag { get; set; }
    }
}
