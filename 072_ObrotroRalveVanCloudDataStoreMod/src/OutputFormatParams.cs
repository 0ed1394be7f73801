namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public class OutputFormatParams
    {
        /// <summary>
        /// Shared pattern: true selects PartialMetadata; false leaves the format as it was.
        /// </summary>
        public bool JsonPrint
        {
            // OutputFormat defaults to Full, the first enum member, so JsonPrint starts false.
            get => OutputFormat == HierarchicalKeyMultiValueKeyOutputFormat.PartialMetadata;
            set
            {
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
