namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Adds output formatting to the write settings in SetParamsBase.
    /// </summary>
    public class SetParams : SetParamsBase
    {
        /// <summary>
        /// Set to true to print partial meta data
        /// </summary>
        public bool JsonPrint
        {
            // True only when OutputFormat is PartialMetadata.
            get => OutputFormat == HierarchicalKeyMultiValueKeyOutputFormat.PartialMetadata;
            set
            {
                // A false value leaves OutputFormat unchanged.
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
