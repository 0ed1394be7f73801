/*
 * Creates one HTTPS health checker for each dependency setting whose Type is HttpsService. Each
 * checker gets a fixed product name and uses the configured Uri both as its endpoint and as its
 * component. All the checkers share one HttpClient. The service point for each endpoint is given a
 * connection lease timeout before its checker is registered.
 */
using Obrotro.CloudServices.Logging;
using System;
using System.Linq;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities;
using Newtonsoft.Json.Linq;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.HttpsService
{
    public static class HttpsHealthCheckCollectorBuilderExtension
    {
        private const string HttpsDependencyType = "HttpsService";
        private const string HttpsServiceProduct = "https-service";

        public static IHealthCheckCollectorBuilder WithHttpsHealthChecker(this IHealthCheckCollectorBuilder builder, ILogger logger)
        {
            var dependencies = builder.Dependencies;

            // The Type match ignores case. If nothing matches, the builder is returned unchanged.
            foreach (var settings in dependencies.Settings.Where(s => s.Type.Equals(HttpsDependencyType, StringComparison.OrdinalIgnoreCase)))
            {
                if (settings.ConnectionSettings == null)
                {
                    throw new InvalidOperationException($"{nameof(settings.ConnectionSettings)} should not be null");
                }

                // Copies the raw JSON connection settings into the typed model. The parser has
                // already replaced any Settings: placeholders.
                var httpsServiceSettings = settings.ConnectionSettings.ToObject<HttpsServiceSettings>();

                var endpoint = httpsServiceSettings.Uri;

                if (string.IsNullOrEmpty(endpoint))
                {
                    throw new InvalidOperationException("Uri should not be null or empty");
                }

                var connectionSettings = new HttpsSettings
                {
                    Product = HttpsServiceProduct,
                    Endpoint = endpoint
                };

                // Copies the interval, retry count, timeout, required flag and type from the
                // parsed settings.
                var healthCheckSettings = settings.ConvertTo(connectionSettings);

                // Use the URI as the component so that results identify the checked endpoint
                healthCheckSettings.Component = endpoint;

                // 300000 ms is five minutes. An endpoint that is not an absolute URI fails here at
                // new Uri, before the checker's own validation runs.
                SingletonHttpClient.ConfigureConnectionLeaseTimeout(new Uri(endpoint), 300000);

                builder.WithHealthChecker(new HttpsHealthChecker(healthCheckSettings, logger, SingletonHttpClient.Instance));
            }

            return builder;
        }

    }
}
