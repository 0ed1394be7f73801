/*
 * Checks an HTTPS dependency by sending a GET to one configured absolute endpoint. Any non-success
 * status counts as a failed attempt. The base class calls MakeRequestAsync under its timeout and
 * retry loop. ValidateConnectionSettings runs from the base constructor, before this constructor's
 * body assigns the fields below. That is why validation inspects the argument instead of the
 * fields.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Obrotro.CloudServices.Resilience.HealthMonitoring.Models;
using Obrotro.CloudServices.Logging;


namespace Obrotro.CloudServices.Resilience.HealthMonitoring
{
    public class HttpsHealthChecker : ServiceHealthCheckerBase<HttpsSettings>
    {
        /// <summary>
        /// Parsed once here. The base constructor has already checked that the string is a
        /// well-formed absolute URI.
        /// </summary>
        protected readonly Uri Endpoint;
        protected readonly HttpsSettings Settings;
        protected readonly HttpClient Client;

        public HttpsHealthChecker(HealthCheckSettings<HttpsSettings> settings, ILogger logger, HttpClient client): base(settings, logger)
        {
            // This null check runs only after the base constructor has validated the settings and
            // logger.
            Client = client ?? throw new ArgumentNullException(nameof(client));
            Settings = settings.ConnectionSettings;
            Endpoint = new Uri(Settings.Endpoint);
        }

        public override string Product => Settings.Product;

        protected override async Task MakeRequestAsync(CancellationToken cancellationToken)
        {
            // The host header is set explicitly to the endpoint's host name so that the request is routed by host
            // rather than relying on the client's default.
            using (var request = new HttpRequestMessage(HttpMethod.Get, Endpoint))
            {
                request.Headers.Host = Endpoint.Host;
                // EnsureSuccessStatusCode turns any non-2xx status into an HttpRequestException.
                // The base class records its message as a failed attempt.
                var response = await Client.SendAsync(request, cancellationToken).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
            }
        }

        /// <summary>
        /// This runs during base construction. Any exception here stops the checker from being
        /// created.
        /// </summary>
        protected override void ValidateConnectionSettings(HttpsSettings connectionSettings)
        {
            if (connectionSettings == null)
            {
                throw new ArgumentNullException($"{nameof(connectionSettings)} must not be null");
            }

            if (string.IsNullOrWhiteSpace(connectionSettings.Product))
            {
                throw new ArgumentException("Product name must not be null or empty");
            }

            if (string.IsNullOrWhiteSpace(connectionSettings.Endpoint))
            {
                throw new ArgumentException("Endpoint must not be null or empty");
            }

            // Requires an absolute URI so that the constructor's new Uri call and the Host header
            // both have a host.
            if (!Uri.IsWellFormedUriString(connectionSettings.Endpoint, UriKind.Absolute))
            {
                throw new ArgumentException("Endpoint must be a valid Uri");
            }
        }
    }
}
