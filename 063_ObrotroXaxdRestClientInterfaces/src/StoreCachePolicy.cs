namespace Obrotro.Xaxd.Rest.Client.Interfaces
{
    /// <summary>
    /// This enumeration defines the various expiration types.
    /// </summary>
    public enum StoreCachePolicyType
    {
        /// <summary>
        /// This defines the never expire i.e. no caching is required.
        /// </summary>
        Never,

        /// <summary>
        /// This defines the absolute expiration time.
        /// </summary>
        Absolute,

        /// <summary>
        /// This defines the sliding expiration time type.
        /// </summary>
        Sliding,

        /// <summary>
        /// This defines that once fetched keep the object in the cache till the service runs
        /// </summary>
        Perpetual,
    }

    /// <summary>
    /// The cache policy for cache objects.
    /// </summary>
    public sealed class StoreCachePolicy
    {
        /// <summary>
        /// The cache policy types. Type is user to decide on how the cache object lifetime is controlled.
        /// </summary>
        public StoreCachePolicyType PolicyType { get; set; }

        /// <summary>
        /// The cache expiry time in milliseconds
        /// </summary>
        public int CacheExpiryInMilliSecs { get; set; }
    }
}
