namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    using System;
    using Newtonsoft.Json;
    
    /// <summary>
    /// Request for one item of a bulk query. The status code and exception are never written to
    /// JSON here, so a client only sends the key and query settings.
    /// </summary>
    public class BulkQueryParams : QueryParamsBase
    {
        /// <summary>
        /// Gets or sets the Key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the HttpStatusCode
        /// </summary>
        [JsonIgnore]
        public int HttpStatusCode { get; set; }

        /// <summary>
        /// Gets or sets the Exception
        /// </summary>
        [JsonIgnore]
        public Exception Exception { get; set; }
    }
}
