using Obrotro.Fma.Sdk.Identity.Interface;

namespace Obrotro.Fma.Sdk.Identity.Cws
{
    /// <summary>
    /// Default implementation of ICacheFactory extention
    /// </summary>
    public class CacheFactory : ICacheExFactory
    {
        #region Fields

        private readonly bool useExternalCache;

        #endregion

        #region Constructors

        /// <summary>
        /// Cache factory constructor
        /// </summary>
        /// <param name="useExternalCache" >Flag to cache source:false(default) for local cache; true for redis cache</param>
        public CacheFactory(bool useExternalCache)
        {
            this.useExternalCache = useExternalCache;
        }

        #endregion

        #region Interface Implementations

        /// <summary>
        /// Helper method to create an instance for the cache.
        /// </summary>
        /// <typeparam name="TValue">cached value object type</typeparam>
        /// <param name="settings">CacheEx settings</param>
        /// <returns>Cache instance</returns>
        public ICacheEx<string, TValue> CreateInstance<TValue>(ICacheExSettings settings = null)
        {
            // The external store is used only when the flag was set at construction.
            if (this.useExternalCache)
            {
                // Settings are passed only to the external cache.
                return new RedisCache<TValue>(settings);
            }

            // The local cache ignores the settings argument and is keyed by string.
            return new LocalCache<string, TValue>();
        }

        #endregion
    }
}
