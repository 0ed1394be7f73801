using System;
using Newtonsoft.Json;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{

    /// <summary>
    /// Key, status and exception let each bulk entry be matched to its own result.
    /// </summary>
    public class BulkQueryParams : QueryParamsBase
    {
        /// <summary>
        /// Used to build response in bulk API
        /// </summary>
        public string Key { set; get; }

        /// <summary>
        /// Holds the http status code or pattern for bulk response of individual keys
        /// </summary>
        [JsonIgnore]
        public int HttpStatusCode { set; get; }

        /// <summary>
        /// Holds the exception for bulk response of individual keys
        /// </summary>
        [JsonIgnore]
        public Exception Exception { set; get; }
    }

    /// <summary>
    /// The new members hide the ignored base ones without JsonIgnore, so status and exception are
    /// serialised in the response.
    /// </summary>
    public sealed class BulkQueryParamsResponse : BulkQueryParams
    {
        /// <summary>
        /// Holds the http status code or pattern for bulk response of individual keys
        /// </summary>
        public new int HttpStatusCode { set; get; }

        /// <summary>
        /// Holds the exception for bulk response of individual keys
        /// </summary>
        public new Exception Exception { set; get; }

        /// <summary>
        /// The result of the query on a key
        /// </summary>
        public HierarchicalKeyMultiValue Result { get; set; }
    }
}
