using System;

namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    public sealed class HierarchicalKeyMultiValueSecret
    {
        /// <summary>
        /// The name of the secret
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// The value of the secret
        /// </summary>
        public string Value { get; set; }

        
        /// <summary>
        /// The created timestamp
        /// </summary>
        public DateTime Created { get; set; }

        
        
        /// <summary>
        /// The last modified timestamp
        /// </summary>
        public DateTime LastModified { get; set; }

        
        /// <summary>
        /// The expiry timestamp, null for never expiry
        /// </summary>
        public DateTime? ExpiresAt { get; set; }

        /// <summary>
        /// Used to mark versions for this file
        /// </summary>
        public long Version { get; set; }

        /// <summary>
        /// The etag for the Note :This is a STORE-AGNOSTIC ETAG i.e. FileStore will have different etag
        /// For .Net this is NOT AUTO POPULATED, it needs to be done by the operation framework
        /// </summary>
        public string ETag { get; set; }
    }
}
