namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// Per-item bulk result. The new properties hide the ignored base ones so that status and
    /// exception do get serialized, first and in that order, ahead of the result.
    /// </summary>
    public sealed class BulkQueryParamsResponse : BulkQueryParams
    {
        /// <summary>
        /// Gets or sets the HttpStatusCode
        /// </summary>
        [JsonProperty(Order = 0)]
        public new int HttpStatusCode { get; set; }

        /// <summary>
        /// Gets or sets the Exception
        /// </summary>
        [JsonProperty(Order = 1)]
        public new Exception Exception { get; set; }

        /// <summary>
        /// Gets or sets the data
        /// </summary>
        [JsonProperty(Order = 2)]
        public HierarchicalKeyMultiValueWithFullMetadata Result { get; set; }
    }
}
