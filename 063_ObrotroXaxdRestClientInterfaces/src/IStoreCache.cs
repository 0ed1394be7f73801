using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;

namespace Obrotro.Xaxd.Rest.Client.Interfaces
{
    /// <summary>
    /// Interface for store cache objects.
    /// </summary>
    public interface IStoreCache<T, TException> : IDisposable
        where T : class
        where TException : Exception
    {
        /// <summary>
        /// Gets the name of the cache.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// Gets the cache policy.
        /// </summary>
        StoreCachePolicy CachePolicy { get; }

        /// <summary>
        /// Gets the current store cache settings
        /// </summary>
        IStoreCacheSettings<T, TException> Settings { get; }

        /// <summary>
        /// Gets the non existent status object
        /// </summary>
        T NonExistentObj { get; }

        /// <summary>
        /// Gets the non accessible status object
        /// </summary>
        T NonAccessibleObj { get; }

        /// <summary>
        /// Gets the Microsoft.Extensions.Logging.ILogger
        /// </summary>
        ILogger Logger { get; }

        /// <summary>
        /// Add an object to the cache. The method saves an object with key and object.
        /// </summary>
        /// <param name="key">The cache key to add.</param>
        /// <param name="value">The cache value to add.</param>
        /// <returns>Returns the object that is added.</returns>
        Task<T> AddAsync(string key, T value);

        /// <summary>
        /// Get an object with key. If object is found then return else fetch the object from data store and then add into cache.
        /// </summary>
        /// <param name="key">The cache key to retrieve.</param>
        /// <param name="correlationId">An option correlation Id.</param>
        /// <returns>Returns the object.</returns>
        Task<T> GetAsync(string key, string correlationId = default);

        /// <summary>
        /// Get an object with the existing key from the cache. If object is not found then return.
        /// </summary>
        /// <param name="key">The cache key to retrieve.</param>
        /// <returns>Returns the object.</returns>
        Task<T> GetWithoutPopulationAsync(string key);

        /// <summary>
        /// Removes an object from the cache using a key.
        /// </summary>
        /// <param name="key">The cache key to remove.</param>
        /// <returns>Returns the object that is removed.</returns>
        Task<T> RemoveAsync(string key);
    }
}
