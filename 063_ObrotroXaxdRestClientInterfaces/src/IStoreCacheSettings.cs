using Polly;
using System;

namespace Obrotro.Xaxd.Rest.Client.Interfaces
{
    /// <summary>
    /// This interface defines the various properties that are used to build a store cache object.
    /// </summary>
    /// <typeparam name="T">The type of data to be present in the cache.</typeparam> 
    /// <typeparam name="TException">The exception type that must be handled while getting the data from the store.</typeparam>
    public interface IStoreCacheSettings<T, TException>
        where T : class
        where TException : Exception
    {
        /// <summary>
        /// Gets or sets the store cache object.
        /// </summary>
        IStoreCache<T, TException> StoreCache { get; set; }

        /// <summary>
        /// Gets or sets the microservice client.
        /// </summary>
        IClientBase Client { get; set; }

        /// <summary>
        /// Gets or sets the circuit breaker time in seconds.
        /// </summary>
        int DurationOfBreakInSecs { get; set; }

        /// <summary>
        /// Gets or sets the count of exception allowed.
        /// </summary>
        int ExceptionsAllowedBeforeBreaking { get; set; }

        /// <summary>
        /// The time period in settings to refresh Id.
        /// </summary>
        int CacheRefreshInSecs { get; set; }

        /// <summary>
        /// Gets or sets the number of max item to refresh.
        /// </summary>
        int MaxItemPerRefresh { get; set; }

        /// <summary>
        /// Gets or sets the composition of all handled policies of circuit breaker and retry.
        /// </summary>
        AsyncPolicy Policy { get; set; }
    }
}
