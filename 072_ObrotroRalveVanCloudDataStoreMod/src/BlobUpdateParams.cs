using System;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// Use this class to update the tags on an existing blob 
    /// </summary>
    public sealed class BlobUpdateParams
    {
        /// <summary>
        /// Defaults to adding with an empty tag list, so an unset instance changes no tags.
        /// </summary>
        public BlobUpdateParams()
        {
            Operation = BlobUpdateOperation.AddTag;
            // Array.Empty returns a shared instance, so callers should assign a new array rather
            // than expect to fill this one.
            Tags = Array.Empty<string>();
        }

        /// <summary>
        /// Use to indicate the operation type on the tags {Add, Remove}
        /// </summary>
        public BlobUpdateOperation Operation { get; set; }

        /// <summary>
        /// Specify the tags to add or remove
        /// </summary>
        public string[] Tags { get; set; }
    }
}
