using System;
using System.Net;
using System.Net.Http;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities
{
    /// <summary>
    /// Gives every checker one shared HttpClient.
    /// </summary>
    public class SingletonHttpClient
    {
        private const int DefaultConnectionLeaseTimeout = 300000; // Default value in milliseconds

        private SingletonHttpClient() { }

        private static readonly Lazy<HttpClient> LazyInstance = new Lazy<HttpClient>(() => new HttpClient());

        /// <summary>
        /// The shared HttpClient instance. A service point's connection lease timeout of -1 keeps connections open
        /// indefinitely, so DNS changes are not picked up; call <see cref="ConfigureConnectionLeaseTimeout"/> for
        /// each endpoint so that connections are periodically recycled.
        /// </summary>
        public static HttpClient Instance => LazyInstance.Value;

        /// <summary>
        /// This method must be called before attempting to retrieve the singleton instance HttpClient Instance.
        /// Sets the connection lease timeout of the endpoint's service point when it has none.
        /// </summary>
        /// <param name="defaultTimeout">Connection lease timeout in milliseconds, 5 minutes by default.</param>
        public static void ConfigureConnectionLeaseTimeout(Uri uri, int defaultTimeout = DefaultConnectionLeaseTimeout)
        {
            var servicePoint = ServicePointManager.FindServicePoint(uri);

            // Only a service point with no lease timeout is changed, so an earlier explicit value
            // is kept.
            if (servicePoint.ConnectionLeaseTimeout == -1)
            {
                servicePoint.ConnectionLeaseTimeout = defaultTimeout;
            }
        }
    }
}
