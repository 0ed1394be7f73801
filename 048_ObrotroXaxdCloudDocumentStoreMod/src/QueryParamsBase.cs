namespace Obrotro.Xaxd.Cloud.DocumentStore.Models
{
    /// <summary>
    /// Shared paging and scope settings for queries.
    /// </summary>
    public class QueryParamsBase
    {
        public QueryParamsBase()
        {
            // A null depth means the depth is left unlimited.
            Depth = null;
            // Limit defaults to int.MaxValue, which leaves results effectively unbounded until a
            // caller sets it.
            Limit = int.MaxValue;
        }
        public int Limit { get; set; }

        /// <summary>
        /// Defaults to 0, so no results are skipped.
        /// </summary>
        public int Skip { get; set; }

        public int? Depth { get; set; }

        public string[] ValuesToReturn { get; set; }

        public bool SkipCache { get; set; }

        /// <summary>
        /// This flag controls accessor scope.  Defaults to Key.  For setting the scope to the backing blobs, use Attachment.
        /// </summary>
        public HierarchicalKeyMultiValueKeyOperationScope OperationScope { get; set; }

        /// <summary>
        /// To get/put values from the backing blob, set the OperationScope to attachment and use this property to get and set
        /// data for the object. Leave this property as null to get/put into the default blob.
        /// </summary>
        public string AttachmentName { get; set; }

        /// <summary>
        /// Name of the secret that a query in Secret scope refers to.
        /// </summary>
        public string SecretName { get; set; }
    }    
}
