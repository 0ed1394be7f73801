using System;
namespace Obrotro.RalveVan.Cloud.DataStore.Models
{
    /// <summary>
    /// All three timestamps are stored raw and converted to UTC on read.
    /// </summary>
    public sealed class Secret
    {
        /// <summary>
        /// ExpiresAt defaults to DateTime.MaxValue, which the docs ask callers to keep.
        /// </summary>
        private DateTime _expiresAt = DateTime.MaxValue;
        private DateTime _created;
        private DateTime _lastModified;

        /// <summary>
        /// The name of the secret
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// A friendly category for this secret for users - useful for filtering / listing
        /// </summary>
        public string Category { get; set; }

        /// <summary>
        /// The encrypted value
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Expiry timestamp. Currently we don't support this. Please use the MaxDate value for this param.
        /// </summary>
        public DateTime ExpiresAt
        {
            // MaxValue with Unspecified kind is treated as local; for zones east of UTC, MaxValue
            // is returned rather than overflowing.
            get => _expiresAt.ToUniversalTime();
            set => _expiresAt = value;
        }

        /// <summary>
        /// Created timestamp
        /// </summary>
        public DateTime Created
        {
            // An Unspecified kind is read as local time before conversion.
            get => _created.ToUniversalTime();
            set => _created = value;
        }

        /// <summary>
        /// Last modified timestamp
        /// </summary>
        public DateTime LastModified
        {
            get => _lastModified.ToUniversalTime();
            set => _lastModified = value;
        }

        /// <summary>
        /// Versioning - not supported currently. Please use 0
        /// </summary>
        public long Version { get; set; }

        /// <summary>
        /// Etag - not supported currently. If specified it will be ignored when making a set request
        /// </summary>
        public string ETag { get; set; }

        /// <summary>
        /// Self link = not supported currently
        /// </summary>
        public string HRef { get; set; }

        /// <summary>
        /// A reference to the key&apos;s full path 
        /// </summary>
        public string Key { get; set; }
    }
}
