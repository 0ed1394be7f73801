namespace Obrotro.Fma.Sdk.Identity.Interface
{
    /// <summary>
    /// Interface to represent a cache. Caching libraries typically have differently named functions represent the same thing.
    /// </summary>
    /// <typeparam name="TKey">Type of the key in the cache.</typeparam>
    /// <typeparam name="TValue">Type of the value in the cache.</typeparam>
    public interface ICache<TKey, TValue>
    {
        /// <summary>
        /// Checks if Cache contains the key. 
        /// </summary>
        /// <param name="key">Key to be searched in cache.</param>
        /// <returns>True if cache contains the Key else false.</returns>
        bool Contains(TKey key);

        /// <summary>
        /// Tries to get the value for the key from cache. If no value found for the key,
        /// then the default value is returned.
        /// </summary>
        /// <param name="key">Key associated with the Value in cache.</param>
        /// <returns>If the cache contains the key tries to seach for the value and returns the value.
        /// If not returns the default.</returns>
        TValue TryGetValue(TKey key);

        /// <summary>
        /// Adds a Key/Value pair to the Cache.
        /// </summary>
        /// <param name="key">Key to be inserted to the cache.</param>
        /// <param name="value">Value to be inserted to the cache.</param>
        void Add(TKey key, TValue value);

        /// <summary>
        /// Removes the specified key from the cache.
        /// </summary>
        /// <param name="key">Key to be removed.</param>
        void Remove(TKey key);
    }
}
