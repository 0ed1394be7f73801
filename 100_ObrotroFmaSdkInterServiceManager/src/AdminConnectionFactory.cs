namespace Obrotro.Fma.Sdk.InterServiceManager
{
    using System;
    using System.Collections.Concurrent;
    using Obrotro.Fma.Sdk.InterServiceManager.Types;

    /// <summary>
    /// Implements <see cref="IAdminConnectionFactory{T}"/>.
    /// </summary>
    /// <typeparam name="T"> The admin contract e.g.WinAdminContract.</typeparam>
    internal sealed class AdminConnectionFactory<T> : IAdminConnectionFactory<T>
      where T : class
    {
        /// <summary>
        /// The timer interval for how often connections are tested for expiration.
        /// </summary>
        private static readonly TimeSpan ExpiryTimerInterval = TimeSpan.FromMinutes(2);

        /// <summary>
        /// The maximum age that a connection can be before it is discarded.
        /// </summary>
        private static readonly TimeSpan MaximumConnectionAge = TimeSpan.FromMinutes(1);

        /// <summary>
        /// The maximum size of the connection cache per spec.
        /// </summary>
        private const int MaxCacheSize = 8;

        /// <summary>
        /// The connection spec/cached connections dictionary.
        /// </summary>
        private static readonly ConcurrentDictionary<ConnectionSpec, ConcurrentQueue<Tuple<DateTime, AdminConnection<T>>>> ConnectionsBySpec
            = new ConcurrentDictionary<ConnectionSpec, ConcurrentQueue<Tuple<DateTime, AdminConnection<T>>>>();

        /// <summary>
        /// Used to test the cached connections for expiration.
        /// </summary>
        private static readonly System.Threading.Timer ExpiryTimer = new System.Threading.Timer(ExpireConnections, null, ExpiryTimerInterval, TimeSpan.Zero);

        /// <summary>
        /// Gets an admin connection.
        /// </summary>
        /// <param name="serviceInstance">The service instance address.</param>
        /// <param name="sdkBinding">The binding to use to create the connection.</param>
        /// <param name="interServiceManager">The ISM used to culminate the instances.</param>
        /// <param name="cachedConnection">true if the connection is cached.</param>
        /// <returns>An admin connection.</returns>
        public IAdminConnection<T> GetAdminConnection(ServiceInstance serviceInstance, SdkBinding sdkBinding, IInterServiceManager interServiceManager, ref bool cachedConnection)
        {
            // Cached connections are keyed by address plus binding, so instances with different
            // bindings never share connections.
            var connectionSpec = new ConnectionSpec(serviceInstance.Address, sdkBinding);

            // check cache first
            if (cachedConnection)
            {
                // Creating the queue here is also what lets CacheConnection index
                // ConnectionsBySpec directly later. CacheConnection requires that this spec
                // already has an entry.
                var connectionCache = ConnectionsBySpec.GetOrAdd(connectionSpec, (cs) => new ConcurrentQueue<Tuple<DateTime, AdminConnection<T>>>());
                // Expired entries are disposed and skipped until a fresh one is found or the queue
                // is empty.
                while (connectionCache.TryDequeue(out Tuple<DateTime, AdminConnection<T>> cachedConnectionTuple))
                {
                    // Example: a connection cached at 10:00:00 can be reused until just before
                    // 10:01:00.
                    var cachedConnectionExpiryTime = cachedConnectionTuple.Item1 + MaximumConnectionAge;
                    if (DateTime.UtcNow < cachedConnectionExpiryTime)
                    {
                        cachedConnection = true;
                        return cachedConnectionTuple.Item2;
                    }

                    // expired connection, dispose of it.
                    cachedConnectionTuple.Item2.Dispose();
                }
            }

            // On return, cachedConnection tells the caller whether the connection was reused
            // (true) or newly created (false).
            cachedConnection = false;
            return new AdminConnection<T>(connectionSpec, serviceInstance, interServiceManager);
        }

        /// <summary>
        /// Caches the connection.
        /// </summary>
        /// <param name="connection">The connection to cache.</param>
        public void CacheConnection(IAdminConnection<T> connection)
        {
            AdminConnection<T> adminConnection = connection as AdminConnection<T>;
            ConnectionSpec spec = adminConnection.ConnectionSpec;
            ConcurrentQueue<Tuple<DateTime, AdminConnection<T>>> cachedConnections = ConnectionsBySpec[spec];
            // The queue is capped at MaxCacheSize (8) per spec. When full, the oldest entry is
            // dropped and disposed before the new one is added.
            if (cachedConnections.Count >= MaxCacheSize)
            {
                if (cachedConnections.TryDequeue(out Tuple<DateTime, AdminConnection<T>> cachedConnectionTuple))
                {
                    cachedConnectionTuple.Item2.Dispose();
                }
            }

            // The timestamp records when the connection was returned to the cache, and its age is
            // measured from this time.
            cachedConnections.Enqueue(new Tuple<DateTime, AdminConnection<T>>(DateTime.UtcNow, adminConnection));
        }

        /// <summary>
        /// Tests for expired connections and removes and disposes them.
        /// </summary>
        /// <param name="state">Null.</param>
        private static void ExpireConnections(object state)
        {
            try
            {
                foreach (var connectionQueue in ConnectionsBySpec.Values)
                {
                    while (connectionQueue.TryPeek(out Tuple<DateTime, AdminConnection<T>> cachedConnection)
                        && DateTime.UtcNow >= cachedConnection.Item1 + MaximumConnectionAge
                        && connectionQueue.TryDequeue(out cachedConnection))
                    {
                        var cachedConnectionExpiryTime = cachedConnection.Item1 + MaximumConnectionAge;
                        if (DateTime.UtcNow < cachedConnectionExpiryTime)
                        {
                            connectionQueue.Enqueue(cachedConnection);
                            break;
                        }

                        cachedConnection.Item2.Dispose();
                    }
                }
            }
            finally
            {
                // The timer is one-shot because its period is TimeSpan.Zero, so it is re-armed
                // here. Being in finally, it is re-armed even when disposal throws.
                ExpiryTimer.Change(ExpiryTimerInterval, TimeSpan.Zero);
            }
        }
    }
}
