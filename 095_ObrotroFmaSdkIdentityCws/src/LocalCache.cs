using Obrotro.Fma.Sdk.Identity.Interface;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// In proc client-side cache implementation
    /// </summary>
    /// <typeparam name="TKey">Type of Cache Key</typeparam>
    /// <typeparam name="TValue">Type of Cache value</typeparam>
    public class LocalCache<TKey, TValue> : ICacheEx<TKey, TValue>
    {
        /// <summary>
        /// Cache which is initialized in Constructor and used throughout
        /// </summary>
        private readonly ConcurrentDictionary<TKey, TValue> cache;

        /// <summary>
        /// Constructor which initializes cache 
        /// </summary>        
        public LocalCache()
        {
            cache = new ConcurrentDictionary<TKey, TValue>();
        }

        /// <summary>
        /// Returns value of a key present in the cache
        /// </summary>
        /// <param name="key">Key to consider</param>
        /// <returns>Returns value of a key, if the key is not present then returns value type's default</returns>        
        public TValue TryGetValue(TKey key)
        {
            TValue value = default(TValue);
            if (key != null)
            {
                // A null key, or a key that is not found, returns default(TValue), which looks the
                // same as a stored default value.
                cache.TryGetValue(key, out value);
            }
            return value;
        }

        /// <summary>
        /// Removes a key from the cache
        /// </summary>
        /// <param name="key">The key to be removed</param>
        public void Remove(TKey key)
        {
            if (key != null)
            {
                _ = cache.TryRemove(key, out _);
            }
        }

        /// <summary>
        /// Adds a new key to the cache
        /// </summary>
        /// <param name="key">Value used to derive the hash code</param>
        /// <param name="value">The value of this object</param>
        public void Add(TKey key, TValue value)
        {
            if (key != null)
            {
                // The check and the write are separate steps, but both paths end in upsert-like
                // behaviour; under a race, TryAdd may lose and leave the other writer's value in
                // place.
                if (cache.ContainsKey(key))
                {
                    cache[key] = value;
                }
                else
                {
                    _ = cache.TryAdd(key, value);
                }
            }
        }

        /// <summary>
        /// Adds an entry to the local cache dictionary; the expiry is not applied
        /// </summary>
        /// <param name="key">Value used to derive the hash code</param>
        /// <param name="value">The value of this object</param>
        /// <param name="expiry">Requested expiry, ignored by this cache</param>
        public void Add(TKey key, TValue value, TimeSpan expiry)
        {
            // The expiry is ignored, so entries stay until they are removed.
            Add(key, value);
        }

        /// <summary>
        /// Checks if the value of a key is default or null
        /// </summary>
        /// <param name="key">Key to consider</param>
        /// <returns>Compare default values of value type, return 0 if values are same</returns>
        public bool IsValueEmpty(TKey key)
        {
            // This relies on Comparer<TValue>.Default, which throws for types that are not
            // comparable. A missing key also counts as empty.
            return Comparer<TValue>.Default.Compare(default(TValue), TryGetValue(key)) == 0;
        }

        /// <summary>
        /// Checks if the key is present in the cache
        /// </summary>
        /// <param name="key">Key to consider</param>
        /// <returns>Returns whether a key is present in the cache</returns>
        public bool Contains(TKey key)
        {
            bool containsKey = false;
            if (key != null)
            {
                containsKey = cache.ContainsKey(key);
            }

            return containsKey;
        }

        /// <summary>
        /// Returns all keys present in the cache
        /// </summary>
        /// <returns>Collection of all keys present in the cache</returns>
        public ICollection<TKey> GetKeys()
        {
            // This returns the dictionary's key snapshot, not a live view.
            return cache.Keys;
        }
    }
}
