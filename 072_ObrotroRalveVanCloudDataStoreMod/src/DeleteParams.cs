namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public class DeleteParams : DeleteParamsBase
    {
        /// <summary>
        /// Setting false does nothing, so JsonPrint cannot switch the format back once set; assign
        /// OutputFormat directly for that.
        /// </summary>
        public bool JsonPrint
        {
            // True only for PartialMetadata; Full and OnlyData both read as false.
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
