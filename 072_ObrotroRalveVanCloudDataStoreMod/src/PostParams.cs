namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Sealed; attachment and secret names here apply only to their matching OperationScope.
    /// </summary>
    public sealed class PostParams
    {
        /// <summary>
        /// The Operation to search, For example: secrets or audits or attachment or key  
        /// </summary>
        public HierarchicalKeyMultiValueKeyOperationScope OperationScope { get; set; }

        /// <summary>
        /// The name of the attachment 
        /// </summary>
        public string AttachmentName { get; set; }

        /// <summary>
        /// The content type of the attachment 
        /// </summary>
        public string ContentType { get; set; }

        /// <summary>
        /// Used to specify the secret name
        /// </summary>
        public string SecretName { get; set; }

        
        /// <summary>
        /// Set to true to print partial metadata
        /// </summary>
        public bool JsonPrint
        {
            // Shared getter: true only when the format is PartialMetadata.
            get => OutputFormat == HierarchicalKeyMultiValueKeyOutputFormat.PartialMetadata;
            set
            {
                // JsonPrint can only turn partial metadata on; setting OutputFormat is the only
                // way back to Full.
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
