using System;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Describes attachment metadata only; the file content is not held here.
    /// </summary>
    public sealed class HierarchicalKeyMultiValueAttachment
    {
        /// <summary>
        /// This is the file name
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// This is the size of the file in bytes
        /// </summary>
        public long Size { get; set; }

        
        /// <summary>
        /// The last modified timestamp
        /// </summary>
        public DateTime LastModified { get; set; }

        
        /// <summary>
        /// The etag (requested or returned as attribute). This is not a generic etag but it only takes into account
        /// the contents of the attachment
        /// </summary>
        public string ETag { get; set; }
    }
}
