namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Sealed, so bulk queries use BulkQueryParams instead and carry no output format.
    /// </summary>
    public sealed class QueryParams : QueryParamsBase
    {
        /// <summary>
        /// Set to true to print the partial metadata
        /// </summary>
        public bool JsonPrint
        {
            // True only for PartialMetadata; the default Full reads false.
            get => OutputFormat == HierarchicalKeyMultiValueKeyOutputFormat.PartialMetadata;
            set
            {
                // False is ignored so JsonPrint never overrides an explicit OutputFormat.
                if (value)
                {
                    OutputFormat = HierarchicalKeyMultiValueKeyOutputFormat.PartialMetadata;
                }
            }
        }

        /// <summary>
        /// The format of the output for Audit / secrets. 
        /// Controls the output format of the HierarchicalKeyMultiValue response
        /// </summary>
        public HierarchicalKeyMultiValueKeyOutputFormat OutputFormat { get; set; }
    }
}
