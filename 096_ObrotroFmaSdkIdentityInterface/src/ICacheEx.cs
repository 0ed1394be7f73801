using System;

namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// A cache that supports additional custom expiration.
    /// </summary>
    /// <typeparam name="TKey">Type of the key in the cache.</typeparam>
    /// <typeparam name="TValue">Type of the value in the cache.</typeparam>
    public interface ICacheEx<TKey, TValue> : ICache<TKey, TValue>
    {
        /// <summary>
        /// Adds a Key/Value pair to the Cache.
        /// Differs from <see cref="Add"/> in that expiration is set by the value, 
        /// and is not determined by the cache's configured default expiration.
        /// </summary>
        /// <param name="key">Key to be inserted to the cache.</param>
        /// <param name="value">Value to be inserted to the cache.</param>
        /// <param name="expiry">The cached value's time-to-live.</param>
        void Add(TKey key, TValue value, TimeSpan expiry);
    }
}
