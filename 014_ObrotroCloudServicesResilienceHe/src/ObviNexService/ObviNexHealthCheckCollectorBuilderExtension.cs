/*
 * Turns each dependency entry of type ObviNexService into one HTTPS health checker per listed
 * service. Each entry's JSON connection settings give a service list and a URI template, and the
 * template's placeholder is replaced by each service name. Each resulting address becomes both the
 * endpoint and the component of converted settings. Before its checker is registered, the address
 * gets a five-minute connection lease timeout, and every checker created here receives
 * SingletonHttpClient.Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Obrotro.CloudServices.Logging;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Utilities;
using Newtonsoft.Json.Linq;

namespace Obrotro.CloudServices.Resilience.HealthMonitoring.ObviNexService
{
    public static class ObviNexHealthCheckCollectorBuilderExtension
    {
        private const string ObviNexHttpsDependencyType = "ObviNexService";
        private const string ObviNexMicroserviceProduct = "cc-microservice";
        private const string ServicePlaceHolder = "[ctxwsservice]";

        public static IHealthCheckCollectorBuilder WithObrotroServiceHealthChecker(this IHealthCheckCollectorBuilder builder, ILogger logger)
        {
            // This filter is deferred and runs when the loop enumerates it; the comparison is
            // OrdinalIgnoreCase, so differently cased type names also match.
            IEnumerable<HealthCheckSettings<JObject>> obviNexServiceSettingsList = builder.Dependencies.Settings.
                                                                                               Where(
                                                                                                     s => s.Type.Equals(
                                                                                                                        ObviNexHttpsDependencyType,
                                                                                                                        StringComparison.OrdinalIgnoreCase));

            foreach (HealthCheckSettings<JObject> t in obviNexServiceSettingsList)
            {
                // A missing template deserialises to null and makes GetServiceAddress throw; a
                // missing service list makes its Select throw.
                ObviNexServiceSettings obviNexServiceSettings = t.ConnectionSettings.ToObject<ObviNexServiceSettings>();

                foreach (string httpAddress in GetServiceAddress(obviNexServiceSettings.ServiceUriTemplate, obviNexServiceSettings.Services))
                {
                    var httpsSettings = new HttpsSettings { Product = ObviNexMicroserviceProduct, Endpoint = httpAddress };
                    HealthCheckSettings<HttpsSettings> settings = t.ConvertTo(httpsSettings);
                    // Using the full address as Component keeps the settings distinct for each
                    // service name.
                    settings.Component = httpAddress;

                    //With Obrotro microservice 5 mins socket lease time out
                    SingletonHttpClient.ConfigureConnectionLeaseTimeout(new Uri(httpAddress), (int)TimeSpan.FromMinutes(5).TotalMilliseconds);

                    // The return value of WithHealthChecker is ignored, and the same builder is
                    // returned below.
                    builder.WithHealthChecker(new ObrotroServiceHealthChecker(settings, logger, SingletonHttpClient.Instance));
                }
            }

            return builder;
        }

        /// <summary>
        /// Validation runs eagerly at call time, but the projection is lazy. Example: template
        /// "x-[ctxwsservice]-y" with services "a" and "b" yields "x-a-y" and "x-b-y".
        /// </summary>
        public static IEnumerable<String> GetServiceAddress(string serviceUriTemplate, IEnumerable<String> services)
        {
            if (String.IsNullOrEmpty(serviceUriTemplate))
            {
                throw new System.ArgumentNullException(nameof(serviceUriTemplate));
            }

            // Contains is an ordinal, case-sensitive match on the placeholder text.
            if (!serviceUriTemplate.Contains(ServicePlaceHolder))
            {
                throw new System.ArgumentException("Endpoint template must contain " + ServicePlaceHolder + ".");
            }

            return services.Select(serviceName => serviceUriTemplate.Replace(ServicePlaceHolder, serviceName));
        }
    }
}
