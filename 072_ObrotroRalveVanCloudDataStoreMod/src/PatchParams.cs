namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public class PatchParams : PatchParamsBase
    {
        /// <summary>
        /// Set to true to output partial metadata. Otherwise false for full metadata.
        /// </summary>
        public bool JsonPrint
        {
            // Reads false for OnlyData too, not only for Full.
            get => OutputFormat == HierarchicalKeyMultiValueKeyOutputFormat.PartialMetadata;
            set
            {
                // Ignoring false keeps a format assigned before, whatever order the binder sets
                // them in.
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
